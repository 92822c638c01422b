/*
 * Runs the front end as a state machine keyed on menuState: Update reads input for the current
 * screen and changes state, and OnGUI draws that screen from the same fields. Settings and ten
 * high-score slots are kept in PlayerPrefs. Choosing a character creates a Turn object and hands
 * it this object's audio source, particles and spotlight. While menuState is Turn, Update watches
 * the player's sanity, reputation and dying flags, plays the defeat or revival sequence, records a
 * score through setHighScore and destroys the Turn objects. Awake must run before anything else,
 * because the resolutions list and layout rects it builds are indexed throughout.
 */
using UnityEngine;

/// <summary>
/// Needs messageSkin assigned in the Inspector and a scene object named "Particles" with a particle
/// system. Start reads the styles headerLeft, headerCenter, aligncenter and glitch from
/// messageSkin.
/// </summary>
public class Menu : MonoBehaviour 
{	
	/// <summary>
	/// One value per screen. Update and OnGUI each switch on menuState, so a new screen needs a
	/// case in both.
	/// </summary>
	public enum MenuEnum
	{
		Main,
		Options,
		Champions,
		CharSelect,
		Subselect,
		Turn,
		Credits,
		HowTo
	};
		
	/// <summary>
	/// The order matters. selectorNum 0–3 is cast to this enum for the class label, and the
	/// player's numeric type is cast back to it when a run ends, so the first four values must
	/// match the character slots and charDescript.
	/// </summary>
	public enum CharSelectEnum
	{
		Paladin,
		Cleric,
		Mage,
		Rogue,
		Champion
	};
	
	/// <summary>
	/// Recorded as lastDefeat when a run ends and used in the defeat event name, for example
	/// "Defeat:Mage:Sanity".
	/// </summary>
	public enum DefeatEnum
	{
		Sanity,
		Reputation,
		Quit
	};

	public MenuEnum menuState;
	public CharSelectEnum charSelection;	
	
	/// <summary>
	/// Set only when a run ends or is quit. Together with lastName, lastSub and lastDefeated, these
	/// drive the result card on the main menu.
	/// </summary>
	public CharSelectEnum lastSelection;
	public DefeatEnum lastDefeat;
	
	public Texture2D selector;
	public Texture2D title;
	public Texture2D charSheet;
	public Texture2D champions;
	public Texture2D tapestry;
	public Texture2D cursor;
	public Texture2D buttonA;
	public Texture2D buttonB;
	

	public Texture2D howTo1;
	public Texture2D howTo2;
	public Texture2D howTo3;
	public Texture2D controls;
	public Texture2D controls1;
	public Texture2D controls2;
	public Texture2D glitched;

	/// <summary>
	/// A cursor index whose meaning depends on menuState. It is the main-menu row 0–3 (0–4 once a
	/// high score exists), the Options row 0–4, or the character slot 0–3 in CharSelect and
	/// Subselect, where it also indexes charDescript.
	/// </summary>
	public int selectorNum;
	/// <summary>
	/// The defeat count of the most recent run. A value of 0 shows the "apathy" lines on the result
	/// card and blocks the CHOICE achievement.
	/// </summary>
	public int lastDefeated;
	/// <summary>
	/// Volume in twentieths, 0–20. musicVolume is volumeCounter * 0.05 and the Options label shows
	/// volumeCounter * 5 as a percentage.
	/// </summary>
	public int volumeCounter;
	/// <summary>
	/// An index into resolutions. Awake resets it to 0 if the saved value is out of range.
	/// </summary>
	public int resolution;
	/// <summary>
	/// The How To page, clamped to 0–2 without wrapping.
	/// </summary>
	public int howToMenu;
	/// <summary>
	/// The number of Hall of Champions rows drawn: 10 when the chosen resolution is taller than 700
	/// pixels, otherwise 7.
	/// </summary>
	public int highScoreDisplay = 7;

	public float musicVolume = 1.0f;

	/// <summary>
	/// The default text. The blinking cursor on the character screen appears only while playerName
	/// still equals this exact string.
	/// </summary>
	public string playerName = "Your Name";
	public string subName = string.Empty;

	/// <summary>
	/// In-memory copies of the ten PlayerPrefs slots keyed "message1"+i, "message2"+i and
	/// "defeated"+i, with slot 0 holding the highest count. The key for slot 0 of message1 is
	/// therefore "message10", which is how the menu tests whether any score exists.
	/// </summary>
	public string[] message1 = new string[10];
	public string[] message2 = new string[10];
	public int[] defeated = new int[10];

	public GameObject turnObj;	
	public ParticleSystem particles;
	
	public GUISkin messageSkin;
	public Turn turn;
	/// <summary>
	/// levelTime is the number of seconds since Start. lastInputTime stamps the last accepted move,
	/// so axis input is read at most once every 0.2 seconds.
	/// </summary>
	public float startTime;
	public float levelTime;
	public float lastInputTime;
	
	/// <summary>
	/// A sawtooth value in the range 0 to 0.5, updated only while ninenineone is set. It drives the
	/// jitter of the overlay in OnGUI.
	/// </summary>
	public float lastAnimTime;
	public float inputX, inputY;

	/// <summary>
	/// Progress through a main-menu input sequence, from 0 to 9. Each expected input advances it,
	/// and most unexpected inputs reset it to 0.
	/// </summary>
	public int glitch;
	
	/// <summary>
	/// Set once the glitch sequence completes. It makes OnGUI draw the full-screen overlay on top
	/// of every screen.
	/// </summary>
	public bool ninenineone;

	public string lastName;
	public string lastSub;
	/// <summary>
	/// Filled by setHighScore. message is the deeds text with the name and class stripped and the
	/// first letter capitalized; submessage is the defeat phrase.
	/// </summary>
	public string message;
	public string submessage;

	public GUIStyle centerStyle;
	public GUIStyle glitchStyle;
	public GUIStyle headerLeft;
	public GUIStyle headerCenter;

	public AudioClip minstrelClip;
	public AudioClip defeat;
	public AudioClip up;
	public AudioClip down;
	public AudioClip victory;
	public AudioClip champion;

	/// <summary>
	/// Guards the one-time defeat setup, such as the sound and input lock, so it runs only on the
	/// first frame of a defeat. It is cleared when a new run starts and after a revival.
	/// </summary>
	public bool playDefeat;	
	/// <summary>
	/// erase arms the two-press confirmation on the Options erase row. erased shows the "cleared"
	/// notice until SaveOptions runs.
	/// </summary>
	public bool erase;
	public bool erased;
	/// <summary>
	/// True while a revived player is rising back to offsetY 0.
	/// </summary>
	public bool necro;

	public bool fullscreen;
	
	/// <summary>
	/// Built from the chosen resolutions entry rather than Screen.width or Screen.height, both in
	/// Awake and in SaveOptions.
	/// </summary>
	public Rect controlsRect;
	public Rect tweetRect;

	/// <summary>
	/// The phrase lists are filled in Start. setHighScore picks one entry from each at random and
	/// concatenates them, so each entry's leading or trailing space supplies the spacing.
	/// </summary>
	public System.Collections.Generic.List<string> scoreAction = new System.Collections.Generic.List<string>();
	public System.Collections.Generic.List<string> scoreTrolls = new System.Collections.Generic.List<string>();
	public System.Collections.Generic.List<string> noun1 = new System.Collections.Generic.List<string>();
	public System.Collections.Generic.List<string> adjective = new System.Collections.Generic.List<string>();
	public System.Collections.Generic.List<string> noun2 = new System.Collections.Generic.List<string>();
	public System.Collections.Generic.List<string> scoreDefeat = new System.Collections.Generic.List<string>();
	public System.Collections.Generic.List<string> apathyDefeat = new System.Collections.Generic.List<string>();
	public System.Collections.Generic.List<string> sanityDefeat = new System.Collections.Generic.List<string>();
	public System.Collections.Generic.List<string> repDefeat = new System.Collections.Generic.List<string>();
	/// <summary>
	/// Holds four entries indexed by selectorNum 0–3, with no entry for Champion.
	/// </summary>
	public string[] charDescript = new string[] {"Duels using 140 characters or less", 
	"Channels the power of a patron sub-deity",
	"Conjures powerful constructs of fact and opinion to alter minds and reality", 
	"Strikes from the shadows of the internet"};
		
	/// <summary>
	/// baseResolutions lists the candidate sizes. resolutions keeps the first candidate plus every
	/// later one that fits the display.
	/// </summary>
	public System.Collections.Generic.List<Vector2> baseResolutions = new System.Collections.Generic.List<Vector2>();
	public System.Collections.Generic.List<Vector2> resolutions = new System.Collections.Generic.List<Vector2>();
		
	public GameObject spotlight;
	
	public GameObject paladin;
	public GameObject cleric;
	public GameObject mage;
	public GameObject rogue;
	public GameObject champ;
	
	public Animator paladinAnim;
	public Animator clericAnim;
	public Animator mageAnim;
	public Animator rogueAnim;
	public Animator champAnim;


	
	/// <summary>
	/// Builds the resolution choices, restores the fullscreen and resolution settings, applies
	/// them, and sizes the layout. For example, if the last entry of Screen.resolutions is
	/// 1280x800, resolutions becomes 1024x576 and 1280x720, and 1366x768 is dropped because 1366 is
	/// greater than 1280.
	/// </summary>
	void Awake()
	{
		baseResolutions.Add(new Vector2( 1024, 576));
		baseResolutions.Add(new Vector2( 1280, 720));
		baseResolutions.Add(new Vector2( 1366, 768));
		Resolution[] ss = Screen.resolutions;
		// 1024x576 is added unconditionally, so index 0 always exists. The loop therefore starts
		// at 1 to avoid adding it twice.
		resolutions.Add(new Vector2( 1024, 576));
		
		for(int i = 1; i < baseResolutions.Count; i++)
		{
			// A candidate is kept only if both its width and its height fit within the last entry
			// of Screen.resolutions.
			if(baseResolutions[i].x <= ss[ss.Length - 1].width)
			{
				if(baseResolutions[i].y <= ss[ss.Length - 1].height)
				{
					resolutions.Add(new Vector2(baseResolutions[i].x, baseResolutions[i].y));
				}
			}
		}
		
		if(PlayerPrefs.HasKey("fullscreen"))
		{
			fullscreen = PlayerPrefs.GetInt("fullscreen") == 1;
		}
		
		if(PlayerPrefs.HasKey("resolution"))
		{
			resolution = PlayerPrefs.GetInt("resolution");
			// A saved index can point past a list built on a smaller display. For example, index 2
			// when only two entries exist falls back to 0.
			if(resolution >= resolutions.Count)
			{
				resolution = 0;
			}
		}
		
		Screen.SetResolution((int)resolutions[resolution].x, (int)resolutions[resolution].y, fullscreen);
				
		// The chosen height, not the window, sets the row count. 720 gives 10 rows and 576 gives
		// 7.
		if(resolutions[resolution].y > 700)
		{
			highScoreDisplay = 10;
		}
		else
		{
			highScoreDisplay = 7;
		}
		
		controlsRect = new Rect(resolutions[resolution].x * 0.57f, resolutions[resolution].y * 0.6f + 30, 300, 180);
		tweetRect = new Rect(resolutions[resolution].x * 0.68f - 90, resolutions[resolution].y * 0.74f + 88, 220, 54);
	}
	
	// Use this for initialization
	void Start () 
	{
		// levelTime is measured from this point on.
		startTime = Time.time;
		playerName = "Your Name";
		subName = string.Empty;
		
		// The textures and clips are loaded by name from Resources. A missing asset leaves its
		// field null.
		selector = (Texture2D)Resources.Load("selector");
		tapestry = (Texture2D)Resources.Load("tapestry");
		cursor = (Texture2D)Resources.Load("cursor");
		buttonA = (Texture2D)Resources.Load("buttona");
		buttonB = (Texture2D)Resources.Load("buttonb");
		
		charSheet = (Texture2D)Resources.Load("charsheet");
		champions = (Texture2D)Resources.Load("char_champion");
		title = (Texture2D)Resources.Load("title");
		howTo1 = (Texture2D)Resources.Load("howto1");
		howTo2 = (Texture2D)Resources.Load("howto2");
		howTo3 = (Texture2D)Resources.Load("howto3");
		controls = (Texture2D)Resources.Load("controls");
		controls1 = (Texture2D)Resources.Load("controls1");
		controls2 = (Texture2D)Resources.Load("controls2");
		
		glitched = (Texture2D)Resources.Load("glitch_background");
		
		minstrelClip = (AudioClip)Resources.Load("Audio/minstrels_of_social_justice");

		defeat = (AudioClip)Resources.Load("SFX/defeat");		
		victory = (AudioClip)Resources.Load("SFX/victory");
		up = (AudioClip)Resources.Load("SFX/up");
		down = (AudioClip)Resources.Load("SFX/down");
		champion = (AudioClip)Resources.Load("SFX/champion");
		
		// Each character prefab is instantiated once and hidden. The char-select helpers show or
		// hide these objects by toggling their renderers and Animators.
		paladin = Instantiate(Resources.Load("Prefabs/Paladin")) as GameObject;
		paladinAnim = paladin.GetComponent<Animator>();
		paladin.renderer.enabled = false;
		
		cleric = Instantiate(Resources.Load("Prefabs/Cleric")) as GameObject;
		clericAnim = cleric.GetComponent<Animator>();
		cleric.renderer.enabled = false;
		
		mage = Instantiate(Resources.Load("Prefabs/Mage")) as GameObject;
		mageAnim = mage.GetComponent<Animator>();
		mage.renderer.enabled = false;
		
		rogue = Instantiate(Resources.Load("Prefabs/Rogue")) as GameObject;
		rogueAnim = rogue.GetComponent<Animator>();
		rogue.renderer.enabled = false;
		
		spotlight = Instantiate(Resources.Load("Prefabs/spotlight")) as GameObject;
		spotlight.renderer.enabled = false;
		
		if(PlayerPrefs.HasKey("musicVolume"))
		{
			musicVolume = PlayerPrefs.GetFloat("musicVolume");
			// For example, a saved volume of 0.5 gives volumeCounter 10, so the Options screen
			// shows 50.
			volumeCounter = (int)(musicVolume * 20);
		}
		else
		{
			musicVolume = 1.0f;
			volumeCounter = 20;
		}

		// The AudioSource added here is the one the audio property returns everywhere in this
		// class. It is later handed to Turn and then reused for the menu music.
		gameObject.AddComponent("AudioSource");
		audio.volume = musicVolume;
		audio.loop = true;
		
		audio.clip = minstrelClip;
		audio.Play();
		
		// These arrays are created holding ten null strings and zeros. setHighScore and the
		// Champions entry fill them from PlayerPrefs.
		message1 = new string[10];
		message2 = new string[10];
		defeated = new int[10];
		
		particles = GameObject.Find("Particles").particleSystem;
		
		headerLeft = messageSkin.GetStyle("headerLeft");
		
		headerCenter = messageSkin.GetStyle("headerCenter");
		
		centerStyle = messageSkin.GetStyle("aligncenter");
		
		glitchStyle = messageSkin.GetStyle("glitch");

		// Each verb ends with a space because the defeat count follows directly after it.
		scoreAction.Add ("smote ");
		scoreAction.Add ("vanquished ");
		scoreAction.Add ("defeated ");
		scoreAction.Add ("bested ");
		scoreAction.Add ("battled ");
		scoreAction.Add ("triumphed over ");
		scoreAction.Add ("stood against ");
		scoreAction.Add ("surmounted ");
		scoreAction.Add ("defied ");
		scoreAction.Add ("banished ");
		scoreAction.Add ("overpowered ");
		scoreAction.Add ("overcame ");
		scoreAction.Add ("humbled ");
		scoreAction.Add ("educated ");
		scoreAction.Add ("subdued ");
		scoreAction.Add ("tamed ");
		scoreAction.Add ("quieted ");
		scoreAction.Add ("silenced ");
		scoreAction.Add ("restrained ");
		scoreAction.Add ("suppressed ");
		scoreAction.Add ("dueled ");
		scoreAction.Add ("fought ");
		scoreAction.Add ("sparred with ");
		scoreAction.Add ("challenged ");
		scoreAction.Add ("withstood ");
		scoreAction.Add ("disarmed ");
		scoreAction.Add ("defanged ");

		// Each noun starts with a space after the number. setHighScore appends "s" for any count
		// other than 1.
		scoreTrolls.Add (" troll");
		scoreTrolls.Add (" miscreant");
		scoreTrolls.Add (" ignorant");
		scoreTrolls.Add (" foe");
		scoreTrolls.Add (" opponent");
		scoreTrolls.Add (" villain");
		scoreTrolls.Add (" scourge");
		scoreTrolls.Add (" barbarian");
		scoreTrolls.Add (" brute");
		scoreTrolls.Add (" rival");
		scoreTrolls.Add (" degenerate");
		scoreTrolls.Add (" tyrant");
		scoreTrolls.Add (" fool");
		scoreTrolls.Add (" malcontent");
		scoreTrolls.Add (" mome");
		scoreTrolls.Add (" buffoon");
		scoreTrolls.Add (" beast");
		scoreTrolls.Add (" boor");
		scoreTrolls.Add (" churl");
		scoreTrolls.Add (" cur");
		scoreTrolls.Add (" lout");
		scoreTrolls.Add (" oaf");
		scoreTrolls.Add (" oppressor");
		scoreTrolls.Add (" transgressor");
		scoreTrolls.Add (" tyrant");
		scoreTrolls.Add (" knave");
		scoreTrolls.Add (" scoflaw");
		scoreTrolls.Add (" scoundrel");
		scoreTrolls.Add (" malefactor");

		// Each place noun ends with a space because setHighScore appends "of the " directly after
		// it.
		noun1.Add ("Spring ");
		noun1.Add ("Summer ");
		noun1.Add ("Fall ");
		noun1.Add ("Winter ");
		noun1.Add ("Crusade ");
		noun1.Add ("Den ");
		noun1.Add ("Lair ");
		noun1.Add ("Kingdom ");
		noun1.Add ("Realm ");
		noun1.Add ("Valley ");
		noun1.Add ("Pit ");
		noun1.Add ("Land ");
		noun1.Add ("Domain ");
		noun1.Add ("Season ");
		noun1.Add ("Age ");
		noun1.Add ("Epoch ");
		noun1.Add ("Caverns ");
		noun1.Add ("Isles ");
		noun1.Add ("Palace ");
		noun1.Add ("Forest ");
		noun1.Add ("Mountains ");
		noun1.Add ("Ruins ");
		noun1.Add ("Swamp ");
		noun1.Add ("Mines ");
		noun1.Add ("Stronghold ");
		noun1.Add ("Citadel ");
		noun1.Add ("Shrine ");
		noun1.Add ("Decade ");
		noun1.Add ("Campaign ");

		// Each adjective ends with a space and is followed by a noun2 entry. noun2 entries have no
		// trailing space because they end the deeds text.
		adjective.Add ("Crimson ");
		adjective.Add ("Scarlet ");
		adjective.Add ("Dark ");
		adjective.Add ("Fiery ");
		adjective.Add ("Icy ");
		adjective.Add ("Foul ");
		adjective.Add ("Odious ");
		adjective.Add ("Azure ");
		adjective.Add ("Bleak ");
		adjective.Add ("Mighty ");
		adjective.Add ("Infinite ");
		adjective.Add ("Endless ");
		adjective.Add ("Golden ");
		adjective.Add ("Poisoned ");
		adjective.Add ("Trampled ");
		adjective.Add ("Wild ");
		adjective.Add ("Fallen ");
		adjective.Add ("Lost ");
		adjective.Add ("Mistaken ");
		adjective.Add ("Misshapen ");
		adjective.Add ("Terrible ");
		adjective.Add ("Glorious ");
		adjective.Add ("Quick ");
		adjective.Add ("Decisive ");
		adjective.Add ("Defeated ");
		adjective.Add ("Shrouded ");
		adjective.Add ("Bright ");
		adjective.Add ("Ivory ");
		adjective.Add ("Scorched ");
		adjective.Add ("Fragmented ");
		adjective.Add ("Cursed ");
		adjective.Add ("Massive ");
		adjective.Add ("Devouring ");
		adjective.Add ("Risen ");
		adjective.Add ("Corrupted ");
		adjective.Add ("Brilliant ");

		noun2.Add ("Wolf");
		noun2.Add ("Hounds");
		noun2.Add ("Crab");
		noun2.Add ("Serpent");
		noun2.Add ("Snow");
		noun2.Add ("Shadows");
		noun2.Add ("Rain");
		noun2.Add ("Hand");
		noun2.Add ("Claw");
		noun2.Add ("Talon");
		noun2.Add ("Souls");
		noun2.Add ("Condor");
		noun2.Add ("Lance");
		noun2.Add ("Gauntlet");
		noun2.Add ("Squid");
		noun2.Add ("Leaves");
		noun2.Add ("Stag");
		noun2.Add ("Eagle");
		noun2.Add ("Rat");
		noun2.Add ("Tree");
		noun2.Add ("Keep");
		noun2.Add ("Tower");
		noun2.Add ("Dagger");
		noun2.Add ("Blade");
		noun2.Add ("Earth");
		noun2.Add ("Hunt");
		noun2.Add ("Moon");
		noun2.Add ("Star");
		noun2.Add ("Door");
		noun2.Add ("Bridge");
		noun2.Add ("Sea");
		noun2.Add ("Sails");
		noun2.Add ("Army");
		noun2.Add ("Void");
		noun2.Add ("Goban");
		noun2.Add ("Dream");
		noun2.Add ("Nightmare");
		noun2.Add ("Chalice");
		noun2.Add ("Raven");
		noun2.Add ("Gate");

		// Each prefix is completed by one phrase from the apathy, sanity or reputation list,
		// chosen by the scoreType passed to setHighScore.
		scoreDefeat.Add ("Defeated by ");
		scoreDefeat.Add ("Laid low by ");
		scoreDefeat.Add ("Vanquished by ");
		scoreDefeat.Add ("Lost it all over ");
		scoreDefeat.Add ("Undone by ");
		scoreDefeat.Add ("Ruined by ");
		scoreDefeat.Add ("Ended by ");
		scoreDefeat.Add ("Retreated from ");
		scoreDefeat.Add ("Struck down by ");
		scoreDefeat.Add ("Defied by ");
		scoreDefeat.Add ("Lost to ");
		scoreDefeat.Add ("Felled by ");
		scoreDefeat.Add ("Alas, ended by ");
		scoreDefeat.Add ("Fled from ");
		scoreDefeat.Add ("Yielded to ");
		scoreDefeat.Add ("Withdrew from ");
		scoreDefeat.Add ("Deserted after ");
		scoreDefeat.Add ("Capitulated to ");
		scoreDefeat.Add ("Alas, lost to ");
		scoreDefeat.Add ("Denied victory by ");
		scoreDefeat.Add ("Destroyed by ");
		scoreDefeat.Add ("Nullified by ");
		scoreDefeat.Add ("Beaten by ");
		scoreDefeat.Add ("Frustrated by ");
		scoreDefeat.Add ("Silenced by ");
		scoreDefeat.Add ("Quieted by ");
		scoreDefeat.Add ("Subdued by ");
		scoreDefeat.Add ("Overwhelmed by ");
		scoreDefeat.Add ("Admitted defeat to ");
		scoreDefeat.Add ("Retired due to ");
		
		// Used for scoreType 0, which is quitting with Back during play.
		apathyDefeat.Add ("a weak constitution");
		apathyDefeat.Add ("a ragequit most furious");
		apathyDefeat.Add ("the apathy that devours from within");
		apathyDefeat.Add ("falling on a sword");
		apathyDefeat.Add ("pressing the wrong button");
		apathyDefeat.Add ("a single misstep");
		apathyDefeat.Add ("the specter of self-doubt");
		apathyDefeat.Add ("just a flesh wound");
		apathyDefeat.Add ("a feature, not a bug");
		apathyDefeat.Add ("a totally blameless glitch");
		
		// Used for scoreType 1, which is a run that ended with sanity at zero or below.
		sanityDefeat.Add ("the ravages of mindless rambling");
		sanityDefeat.Add ("the burden of standing alone against the ignorant horde");
		sanityDefeat.Add ("a thousand injustices");
		sanityDefeat.Add ("the madness of endless illogic");
		sanityDefeat.Add ("the pit of willful human ignorance");
		sanityDefeat.Add ("the futility of fighting oppression");
		sanityDefeat.Add ("utter despair");
		sanityDefeat.Add ("an abundance of fallacy");
		sanityDefeat.Add ("one untruth too many");
		sanityDefeat.Add ("a brief glimpse of the grim future");
		sanityDefeat.Add ("realizing the world didn't want to be saved");
		sanityDefeat.Add ("being consumed by paranoia");
		sanityDefeat.Add ("being devoured by self-doubt");
		sanityDefeat.Add ("the dark void of despair");
		sanityDefeat.Add ("getting lost in a labyrinth of illogic");
		sanityDefeat.Add ("a trapdoor into an endless pit");
		sanityDefeat.Add ("falling down a never-ending staircase");
		sanityDefeat.Add ("questioning the meaning of life");
		sanityDefeat.Add ("accepting a new quest");
		sanityDefeat.Add ("crueler monsters than these");
		sanityDefeat.Add ("feeding the paranoia within");
		sanityDefeat.Add ("nourishing self-doubt");
		sanityDefeat.Add ("soloing the boss");
		sanityDefeat.Add ("trying to fight alone");
		sanityDefeat.Add ("making a wrong decision");
		sanityDefeat.Add ("not being prepared for every outcome");
		sanityDefeat.Add ("taking a wrong turn in a house of mirrors");
		sanityDefeat.Add ("taking care of others first");
		
		// Used for scoreType 2, a run that ended for any other reason, which normally means
		// reputation at zero or below.
		repDefeat.Add ("an unsavory reputation");
		repDefeat.Add ("an excess of rude whispers");
		repDefeat.Add ("the darkness that lurks in the hearts of humanity");
		repDefeat.Add ("an angry mob");
		repDefeat.Add ("a sea of torches and pitchforks");
		repDefeat.Add ("the overwhelming shadows of negative intentions");
		repDefeat.Add ("the betrayal of former allies");
		repDefeat.Add ("becoming the enemy");
		repDefeat.Add ("being abandoned in the time of need");
		repDefeat.Add ("a dagger in the back");
		repDefeat.Add ("imprisonment in the dungeon");
		repDefeat.Add ("uttering one wrong word");
		repDefeat.Add ("a conspiracy");
		repDefeat.Add ("forgetting one's principles");
		repDefeat.Add ("losing all sense of direction");
		repDefeat.Add ("confusion over which side is which");
		repDefeat.Add ("losing sight of the true path");
		repDefeat.Add ("being burned at the stake");
		repDefeat.Add ("an inconvenient scapegoating");
		repDefeat.Add ("taking one for the team");
		repDefeat.Add ("questioning all life choices");
		repDefeat.Add ("being burned at the stake");
		repDefeat.Add ("a faulty drawbridge");
		repDefeat.Add ("a broken system");
		repDefeat.Add ("a flourishing culture of hate");
		repDefeat.Add ("a lack of party members");
		repDefeat.Add ("a lack of empathy");
		repDefeat.Add ("a world without sympathy");
		repDefeat.Add ("a world without empathy");
		repDefeat.Add ("an uncaring world");
		repDefeat.Add ("fighting anger with anger");
		repDefeat.Add ("combatting hostility with hostility");
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Each case handles input for one screen. levelTime is refreshed after the switch, so
		// every check in this frame compares against the previous frame's time.
		switch(menuState)
		{
			case MenuEnum.Main:
				// Axis input is throttled to one move per 0.2 seconds. Enter, Back and typed
				// characters below are read on every frame.
				if(levelTime > lastInputTime + 0.2f)
				{
					inputY = Input.GetAxis("Vertical");
					inputX = Input.GetAxis("Horizontal");
					
					if(inputY > 0)
					{
						selectorNum--;
						
						// Up wraps to the bottom row. That row is 4 once slot 0 of the high scores
						// exists (key "message10") and 3 otherwise, matching the rows OnGUI draws.
						if(selectorNum < 0 && PlayerPrefs.HasKey("message10"))
						{
							selectorNum = 4;
						}
						else if(selectorNum < 0)
						{
							selectorNum = 3;
						}
						
						lastInputTime = levelTime;
						
						AudioSource.PlayClipAtPoint(up, Vector3.zero, musicVolume * 0.5f);
						
						// Two presses of Up move glitch from 0 to 1 and then to 2, and any further
						// Up resets it. The complete sequence is Up, Up, Down, Down, Left, Right,
						// Left, Right, then Back or a typed "b" to reach 9, then a typed "a" or
						// Enter on the Credits screen.
						if(glitch == 0)
						{
							glitch++;
						}
						else if(glitch == 1)
						{
							glitch++;
						}
						else
						{
							glitch = 0;
						}
					}
					else if(inputY < 0)
					{
						selectorNum++;
						if(PlayerPrefs.HasKey("message10"))
						{
							if(selectorNum > 4)
							{
								selectorNum = 0;
							}
						}
						else if(selectorNum > 3)
						{
							selectorNum = 0;
						}
						
						lastInputTime = levelTime;
						
						AudioSource.PlayClipAtPoint(down, Vector3.zero, musicVolume * 0.5f);
						
						// Down advances glitch only from 2 or 3, and any other Down resets it to
						// 0.
						if(glitch == 2)
						{
							glitch++;
						}
						else if(glitch == 3)
						{
							glitch++;
						}
						else
						{
							glitch = 0;
						}
					}
					else if(inputX < 0)
					{
						if(glitch == 4)
						{
							glitch++;
						}
						else if(glitch == 6)
						{
							glitch++;
						}
					}
					else if(inputX > 0)	
					{
						if(glitch == 5)
						{
							glitch++;
						}
						else if(glitch == 7)
						{
							glitch++;
						}
					}
				}
				
				if(Input.GetButtonDown("Enter"))
				{
					switch(selectorNum)
					{
						case 0:
							menuState = MenuEnum.CharSelect;
							enableCharSelect();
							// Slot 0 sits at x = -5.5. Subtracting Vector3.back places the
							// spotlight at z = +1, while adding it places the particles at z = -1,
							// 3.2 units lower.
							spotlight.transform.position = Vector3.right * -5.5f - Vector3.back;
							particles.transform.position = Vector3.right * -5.5f + Vector3.up * -3.2f + Vector3.back;
							particles.Play();
							break;
						case 1:
							menuState = MenuEnum.Options;
							// Row 4 of the Options screen is Back, so the cursor starts there.
							selectorNum = 4;
							break;
						case 2:
							menuState = MenuEnum.HowTo;
							break;
						// Row 3 is Hall of Champions only when a score exists. Otherwise it is
						// "Don't Battle", which matches the labels OnGUI draws.
						case 3:
							if(PlayerPrefs.HasKey("message10"))
							{
								AudioSource.PlayClipAtPoint(champion, Vector3.zero, musicVolume);
								menuState = MenuEnum.Champions;
								// Only slots that have keys are loaded. Any other slot keeps
								// whatever the arrays already held.
								for(int i = 0; i < 10; i++)
								{
									if(PlayerPrefs.HasKey("message1" + i))
									{
										message1[i] = PlayerPrefs.GetString("message1" + i);
									}
									if(PlayerPrefs.HasKey("message2" + i))
									{
										message2[i] = PlayerPrefs.GetString("message2" + i);
									}
									if(PlayerPrefs.HasKey("defeated" + i))
									{
										defeated[i] = PlayerPrefs.GetInt("defeated" + i);
									}
								}
							}
							else
							{						
								menuState = MenuEnum.Credits;
								
								// The music is lowered to a quarter and the time is stamped, so
								// the Credits case starts restoring the volume three seconds
								// later.
								audio.volume = musicVolume * 0.25f;
								lastInputTime = levelTime;
								AudioSource.PlayClipAtPoint(victory, Vector3.zero, musicVolume);
								// CHOICE unlocks only if the previous run in this session defeated
								// at least one opponent.
								if (SteamManager.Initialized && lastDefeated > 0)
								{
									SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.CHOICE);
								}
							}
							break;
						// This row exists only when high scores exist, and it behaves like the
						// no-score branch of case 3.
						case 4:
							menuState = MenuEnum.Credits;
							
							audio.volume = musicVolume * 0.25f;
							lastInputTime = levelTime;
							AudioSource.PlayClipAtPoint(victory, Vector3.zero, musicVolume);
							if (SteamManager.Initialized && lastDefeated > 0)
							{
								SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.CHOICE);
							}
							break;
					}
				}
				else if(Input.GetButtonDown("Back"))
				{	
					// Back at glitch 8 advances to 9 and then opens Credits without lowering the
					// music. Pressing Enter there at 9 turns on the overlay instead of quitting.
					if(glitch == 8)
					{
						glitch++;
					}
					else
					{
						glitch = 0;
					}
					menuState = MenuEnum.Credits;
				}
				else
				{			
					// This branch runs only on frames with neither Enter nor Back pressed. Any
					// typed character other than the expected "b" or "a" resets glitch to 0.
					string typedKeys = Input.inputString;
					for(int i = 0; i < typedKeys.Length; i++)
					{
						char c = typedKeys[i];
						
						// "b"[0] is the char 'b'. A typed 'a' at glitch 9 sets ninenineone but
						// leaves glitch at 9.
						if(c == "b"[0] && glitch == 8)
						{
							glitch++;
						}
						else if(c == "a"[0] && glitch == 9)
						{
							ninenineone = true;
						}
						else
						{
							glitch = 0;
						}
					}
				}
				break;
			case MenuEnum.Options:
				if(levelTime > lastInputTime + 0.2f)
				{
					inputY = Input.GetAxis("Vertical");
					inputX = Input.GetAxis("Horizontal");
					
					// Rows wrap between 0 and 4. Any vertical move cancels a pending erase
					// confirmation.
					if(inputY > 0)
					{
						selectorNum--;
						
						if(selectorNum < 0)
						{
							selectorNum = 4;
						}
						erase = false;
						lastInputTime = levelTime;
						
						AudioSource.PlayClipAtPoint(up, Vector3.zero, musicVolume * 0.5f);
					}
					else if(inputY < 0)
					{
						selectorNum++;
						
						if(selectorNum > 4)
						{
							selectorNum = 0;
						}
						erase = false;
						lastInputTime = levelTime;
						
						AudioSource.PlayClipAtPoint(down, Vector3.zero, musicVolume * 0.5f);
					}
					
					// On row 1, Left and Right cycle the resolution index with wrapping; for
					// example, with three entries, Right on index 2 goes to 0. The change only
					// takes effect in SaveOptions.
					if(selectorNum == 1)
					{
						if(inputX > 0)
						{
							if(resolution < resolutions.Count - 1)
							{
								resolution++;
							}
							else
							{
								resolution = 0;
							}
							
							lastInputTime = levelTime;
						}
						else if(inputX < 0)
						{
							if(resolution == 0)
							{
								resolution = resolutions.Count - 1;
							}
							else
							{
								resolution--;
							}
							
							lastInputTime = levelTime;
						}
					}
					else if(selectorNum == 2)
					{
						// Any horizontal input toggles fullscreen and saves it at once. Holding
						// the key toggles it again every 0.2 seconds.
						if(inputX != 0)
						{
							fullscreen = !fullscreen;
							PlayerPrefs.SetInt("fullscreen", fullscreen ? 1: 0);
							
							lastInputTime = levelTime;
						}
					}
					else if(selectorNum == 3)
					{
						// The counter is clamped to the range 0–20. For example, Left at 0 stays
						// at 0 and still rewrites musicVolume as 0.
						if(inputX > 0)
						{
							if(volumeCounter < 20)
							{
								volumeCounter++;
							}
							
							musicVolume = volumeCounter * 0.05f;
							audio.volume = musicVolume;
							
							lastInputTime = levelTime;
						}
						else if(inputX < 0)
						{
							if(volumeCounter > 0)
							{
								volumeCounter--;
							}

							musicVolume = volumeCounter * 0.05f;
							audio.volume = musicVolume;
							
							lastInputTime = levelTime;
						}
					}
					
					Mathf.Clamp(musicVolume, 0.0f, 1.0f);
				}
				if(Input.GetButtonDown("Enter"))
				{
					// Erasing takes two presses of Enter on row 0: the first press arms it and the
					// second performs it.
					if(selectorNum == 0)
					{
						if(erase)
						{
							// DeleteAll also removes the settings, so volume, resolution and
							// fullscreen are written back before Save. With "message10" gone, the
							// main menu drops its Hall of Champions row.
							PlayerPrefs.DeleteAll();
							PlayerPrefs.SetFloat("musicVolume", musicVolume);
							PlayerPrefs.SetInt("resolution", resolution);
							PlayerPrefs.SetInt("fullscreen", fullscreen ? 1: 0);
							PlayerPrefs.Save();
							
							erase = false;
							erased = true;
						}
						else
						{
							erase = true;
						}
					}
					else if(selectorNum == 4)
					{
						SaveOptions();
					}
				}
				else if(Input.GetButtonDown("Back"))
				{
					SaveOptions();
				}
				break;
			case MenuEnum.Champions:
				if(Input.GetButtonDown("Back"))
				{
					menuState = MenuEnum.Main;
					// This returns the cursor to the Hall of Champions row.
					selectorNum = 3;
				}
				break;
			case MenuEnum.CharSelect:
				if(levelTime > lastInputTime + 0.2f)
				{
					inputX = Input.GetAxis("Horizontal");
					
					// Slots wrap between 0 and 3. The spotlight and particles follow x = -5.5 +
					// 3.8 * slot; for example, slot 2 is at x = 2.1.
					if(inputX < 0)
					{
						selectorNum--;
						AudioSource.PlayClipAtPoint(down, Vector3.zero, musicVolume * 0.5f);
						if(selectorNum < 0)
						{
							selectorNum = 3;
						}
						
						lastInputTime = levelTime;
						
						particles.transform.position = Vector3.right * (-5.5f + selectorNum * 3.8f) + Vector3.up * -3.2f + Vector3.back;
						spotlight.transform.position = Vector3.right * (-5.5f + selectorNum * 3.8f) - Vector3.back;
					}
					else if(inputX > 0)
					{
						selectorNum++;
						AudioSource.PlayClipAtPoint(up, Vector3.zero, musicVolume * 0.5f);
						if(selectorNum > 3)
						{
							selectorNum = 0;
						}
						
						lastInputTime = levelTime;
						
						particles.transform.position = Vector3.right * (-5.5f + selectorNum * 3.8f) + Vector3.up * -3.2f + Vector3.back;
						spotlight.transform.position = Vector3.right * (-5.5f + selectorNum * 3.8f) - Vector3.back;
					}
				}
				
				// Name typing is not throttled. A backspace character removes the last letter and
				// a carriage return is ignored, so pressing Enter does not add a character. The
				// name is capped at 18 characters and is appended to whatever text is already
				// there, including the default.
				string keysPressed = Input.inputString;
					for(int i = 0; i < keysPressed.Length; i++)
					{
						char c = keysPressed[i];
						
						if(c == "\b"[0])
						{
							if(playerName.Length != 0)
								playerName = playerName.Substring(0, playerName.Length - 1);                
						}
						else if(playerName.Length < 18 && c != "\r"[0])
						{
							playerName += c;
						}
					}
	
				if(Input.GetButtonDown("Enter"))
				{
					// Clearing playDefeat lets the next defeat run its one-time setup.
					playDefeat = false;
					// Slot 1 goes through Subselect to pick a name. Every other slot starts play
					// immediately.
					if(selectorNum == 1)
					{
						menuState = MenuEnum.Subselect;
						enableSubSelect();
					}
					else
					{
						menuState = MenuEnum.Turn;
						disableCharSelect();
						// The menu's AudioSource is stopped and handed to Turn. The cast assumes
						// Turn.CharEnum has the same numeric order as the slots, with 0 as Paladin
						// through 3 as Rogue.
						turnObj = new GameObject("Turn");
						turnObj.AddComponent("Turn");
						audio.Stop();
						turn = (Turn)turnObj.GetComponent("Turn");
						turn.audioSource = audio;
						turn.musicVolume = musicVolume;
						turn.playerType = (Turn.CharEnum)selectorNum;
						turn.playerName = playerName.ToUpper();
						turn.particles = particles;
						turn.messageSkin = messageSkin;
						GA.API.Design.NewEvent("Character:" + turn.playerType.ToString());
						particles.Stop();
												
						turn.particles = particles;
						
						// The spotlight is moved to (0, 2.75, 1) and hidden before being handed to
						// Turn.
						spotlight.transform.position = Vector3.up * 2.75f - Vector3.back;
						spotlight.renderer.enabled = false;
		
						turn.spotlight = spotlight;
					}
				}
				else if(Input.GetButtonDown("Back"))
				{
					menuState = MenuEnum.Main;
					disableCharSelect();
					// This returns the cursor to the "Battle for Social Justice" row.
					selectorNum = 0;
				}
				break;

			case MenuEnum.Subselect:
				// keysPressed is the variable declared in the CharSelect section; switch sections
				// share one scope in C#. The cap here is 17 characters.
				keysPressed = Input.inputString;
					for(int i = 0; i < keysPressed.Length; i++)
					{
						char c = keysPressed[i];
						
						if(c == "\b"[0])
						{
							if(subName.Length != 0)
								subName = subName.Substring(0, subName.Length - 1);                
						}
						else if(subName.Length < 17 && c != "\r"[0])
						{
							subName += c;
						}
					}

				if(Input.GetButtonDown("Enter"))
				{
					// This repeats the CharSelect start-up path, with selectorNum still 1, and
					// additionally passes the lower-cased subName to Turn.
					menuState = MenuEnum.Turn;
					disableCharSelect();
					turnObj = new GameObject("Turn");
					turnObj.AddComponent ("Turn");
					audio.Stop();
					turn = (Turn)turnObj.GetComponent("Turn");
					turn.audioSource = audio;
					turn.musicVolume = musicVolume;
					turn.playerType = (Turn.CharEnum)selectorNum;
					turn.playerName = playerName.ToUpper();
					turn.particles = particles;
					turn.messageSkin = messageSkin;
					GA.API.Design.NewEvent("Character:" + turn.playerType.ToString());
					turn.subName = subName.ToLower();
					GA.API.Design.NewEvent("SubName:" + turn.subName);
					particles.Stop();
											
					turn.particles = particles;

					spotlight.transform.position = Vector3.up * 2.75f - Vector3.back;
					spotlight.renderer.enabled = false;
					
					turn.spotlight = spotlight;
				}
				else if(Input.GetButtonDown("Back"))
				{
					// This goes back to character choice and re-shows all four models. The typed
					// subName is kept.
					menuState = MenuEnum.CharSelect;
					enableCharSelect();
				}
				break;
				
			case MenuEnum.Turn:				
				// Defeat handling runs on every frame in which the player is out or dying, except
				// during the DruidOutcome state. While it applies, the Back branch below cannot be
				// reached.
				if(turn.turnState != Turn.TurnState.DruidOutcome && 
					(turn.player.sanity <= 0 || turn.player.reputation <= 0 || turn.player.dying))
				{
					if(!playDefeat)
					{						
						turn.player.nextAnim = Player.AnimEnum.hit2;
						
						audio.volume = musicVolume * 0.5f;
						AudioSource.PlayClipAtPoint(defeat, Vector3.zero, musicVolume);
						playDefeat = true;
						turn.swoop = false;
						// The type is re-read from the Player so that the score and result card
						// use the Player's own type, converted between the enums by numeric value.
						turn.playerType = (Turn.CharEnum)turn.player.playerType;
						
						// MAD unlocks if the opponent is also out on sanity or reputation when the
						// player falls.
						if(SteamManager.Initialized)
						{
							if(turn.opponent.sanity <= 0 || turn.opponent.reputation <= 0)
							{
								SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.MAD);
							}
						}
						
						turn.disableInput = true;
					}

					if(necro && turn.player.offsetY > 0)
					{
						// The revived player rises by Screen.height * deltaTime each frame, so a
						// full screen height takes about one second. The cast to int drops the
						// fraction.
						turn.player.offsetY -= (int)(Screen.height * 1 * Time.deltaTime);
					}
					else if(necro)
					{
						// Once the player is back at 0, clearing dying and playDefeat means the
						// defeat test on the next frame depends only on sanity and reputation.
						turn.player.offsetY = 0;
						necro = false;
						turn.player.dying = false;
						playDefeat = false;
						turn.disableInput = false;
					}
					else if(turn.player.dying && turn.player.offsetY > Screen.height * 3 / 4)
					{
						necro = true;
						turn.player.message1 = turn.player.necromessage;
						
						// The supporter tier follows the opponent's damaged value. For example,
						// 600 selects necromancer2, and anything over 1000 selects necromancer4
						// and changes "Necromancer" to "Lich" in the message.
						if(turn.opponent.damaged > 1000)
						{
							turn.player.message1 = turn.player.necromessage.Replace("Necromancer", "Lich");
							turn.supporter = turn.necromancer4;
							turn.necromancerAnim4.enabled = true;
						}
						else if(turn.opponent.damaged > 750)
						{
							turn.supporter = turn.necromancer3;
							turn.necromancerAnim3.enabled = true;
						}
						else if(turn.opponent.damaged > 500)
						{
							turn.supporter = turn.necromancer2;
							turn.necromancerAnim2.enabled = true;
						}
						else if(turn.opponent.damaged > 250)
						{
							turn.supporter = turn.necromancer1;
							turn.necromancerAnim1.enabled = true;
						}
						else
						{
							turn.supporter = turn.necromancer0;
							turn.necromancerAnim0.enabled = true;
						}
						turn.spotlight.renderer.enabled = true;
						turn.particles.Play();
		
						turn.supporter.renderer.enabled = true;
						// Play resumes in the Support state, which is followed by Waiting.
						turn.turnState = Turn.TurnState.Support;
						turn.nextTurnState = Turn.TurnState.Waiting;
					}
					else if(turn.player.offsetY < Screen.height)
					{
						audio.volume = musicVolume * 0.5f;
						// A defeated, non-dying player sinks at the same rate until offsetY
						// reaches the screen height.
						turn.player.offsetY += (int)(Screen.height * 1 * Time.deltaTime);
					}
					else
					{
						// Score type 1 selects the sanity defeat phrases and type 2 the reputation
						// phrases.
						if(turn.player.sanity <= 0)
						{
							setHighScore(turn.playerName, turn.playerType.ToString(), turn.defeated, 1);
						}
						else
						{
							setHighScore(turn.playerName, turn.playerType.ToString(), turn.defeated, 2);
						}
						menuState = MenuEnum.Main;
						lastName = turn.player.playerName;
						lastSub = turn.player.subName;
						
						lastSelection = (CharSelectEnum)turn.player.playerType;
						
						// If neither stat is at zero or below, lastDefeat keeps its previous
						// value.
						if(turn.player.sanity <= 0)
						{	
							lastDefeat = DefeatEnum.Sanity;
						}
						else if(turn.player.reputation <= 0)
						{
							lastDefeat = DefeatEnum.Reputation;
						}
						
						lastDefeated = turn.defeated;
						
						GA.API.Design.NewEvent("Defeat:" + lastSelection.ToString() + ":" + lastDefeat.ToString(), lastDefeated);
						
						spotlight.renderer.enabled = false;
						particles.Stop();
						turn.evilParticles.Stop();
						
						// Teardown destroys the Player and Opponent components, their objects,
						// every supporter object and the Turn itself. The menu music then restarts
						// on the AudioSource that Turn was using.
						Destroy(turn.playerObj.GetComponent("Player"));
						Destroy(turn.opponentObj.GetComponent("Opponent"));
						
						Destroy(turn.playerObj);
						Destroy(turn.opponentObj);
												
						Destroy(turn.bard);
						Destroy(turn.druid);
						Destroy(turn.sorcerer);
						Destroy(turn.necromancer0);
						Destroy(turn.necromancer1);
						Destroy(turn.necromancer2);
						Destroy(turn.necromancer3);
						Destroy(turn.necromancer4);
						Destroy(turn.ranger);
						
						Destroy(turn.GetComponent("Turn"));
						Destroy(turnObj);
						
						audio.clip = minstrelClip;
						audio.volume = musicVolume;
						audio.Play();
						
						selectorNum = 0;
					}
				}
				else if(Input.GetButtonDown("Back"))
				{
					// Quitting with Back records the score with type 0, so the defeat line uses
					// the apathy phrases, and lastDefeat becomes Quit.
					setHighScore(turn.playerName, turn.playerType.ToString(), turn.defeated, 0);
					menuState = MenuEnum.Main;
					lastName = turn.player.playerName;
					lastSub = turn.player.subName;
					lastSelection = (CharSelectEnum)turn.player.playerType;
					lastDefeat = DefeatEnum.Quit;
					
					lastDefeated = turn.defeated;
					
					GA.API.Design.NewEvent("Defeat:" + lastSelection.ToString() + ":Quit", lastDefeated);
					
					spotlight.renderer.enabled = false;
					particles.Stop();
					turn.evilParticles.Stop();
					
					Destroy(turn.playerObj.GetComponent("Player"));
					Destroy(turn.opponentObj.GetComponent("Opponent"));
					
					Destroy(turn.playerObj);
					Destroy(turn.opponentObj);
						
					Destroy(turn.bard);
					Destroy(turn.druid);
					Destroy(turn.sorcerer);
					Destroy(turn.necromancer0);
					Destroy(turn.necromancer1);
					Destroy(turn.necromancer2);
					Destroy(turn.necromancer3);
					Destroy(turn.necromancer4);
					Destroy(turn.ranger);
					
					Destroy(turn.GetComponent("Turn"));
					Destroy(turnObj);

					audio.clip = minstrelClip;
					audio.volume = musicVolume;
					audio.Play();
					
					selectorNum = 0;
				} 
				break;
			
			case MenuEnum.Credits:
				// Three seconds after the stamp, the volume rises by musicVolume / 10 each frame.
				// For musicVolume 0.8 it climbs from 0.2 in steps of 0.08, and once it reaches or
				// passes 0.8 the else branch pins it to exactly 0.8.
				if(levelTime > lastInputTime + 3 && audio.volume < musicVolume)
				{
					audio.volume += musicVolume / 10;
				}
				else if(levelTime > lastInputTime + 3)
				{
					audio.volume = musicVolume;
				}
				
				if(Input.GetButtonDown("Back"))
				{
					menuState = MenuEnum.Main;
					audio.volume = musicVolume;
					selectorNum = 0;
					
					// Leaving Credits always resets the input sequence.
					glitch = 0;
				}
				else if(Input.GetButtonDown("Enter"))
				{
					// At glitch 9, Enter turns on the overlay and resets glitch instead of
					// quitting the application.
					if(glitch == 9)
					{
						ninenineone = true;
						glitch = 0;
					}
					else
					{
						Application.Quit();
						Application.Quit();
					}
				}
				break;
				
				case MenuEnum.HowTo:
					if(levelTime > lastInputTime + 0.2f)
					{
						inputX = Input.GetAxis("Horizontal");
						
						// Pages are clamped between 0 and 2 rather than wrapping, and each
						// accepted move stamps the 0.2-second throttle.
						if(inputX < 0 && howToMenu > 0)
						{
							howToMenu--;
							AudioSource.PlayClipAtPoint(down, Vector3.zero, musicVolume * 0.5f);
							lastInputTime = levelTime;
						}
						else if(inputX > 0 && howToMenu < 2)
						{
							howToMenu++;
							AudioSource.PlayClipAtPoint(up, Vector3.zero, musicVolume * 0.5f);
							lastInputTime = levelTime;
						}
					}
				
					if(Input.GetButtonDown("Back"))
					{
					
						menuState = MenuEnum.Main;
						
						// This returns the cursor to the How To row.
						selectorNum = 2;
					}
				break;
			
		}
		
		levelTime = Time.time - startTime;
		
		if(ninenineone)
		{
			// For example, levelTime 3.7 gives 0.2. The value repeats twice per second.
			lastAnimTime = (float)((levelTime % 0.5));
		}
	}
	
	void OnGUI()
	{
		// The skin is set on every OnGUI call, so every GUI call without an explicit style uses
		// messageSkin.
		GUI.skin = messageSkin;
		int i;
		
		switch(menuState)
		{
			case MenuEnum.Main:
					
				// Integer math on Screen.width: at a width of 1280 the title is placed at x 192
				// with a size of 896 by 336, so its height follows the width, not the screen
				// height.
				GUI.DrawTexture(new Rect (Screen.width * 3 / 20, Screen.height / 20, Screen.width * 7 / 10, Screen.width * 21 / 80), title); 
				
				// The rows sit 30 pixels apart starting at 0.6 * height + 30. The selector arrow
				// is drawn 6 pixels lower and 20 pixels to the left of row selectorNum.
				GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * 0.6f + 30, Screen.width * 0.5f, Screen.height * 0.1f), "Battle for Social Justice", headerLeft);
				
				GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * 0.6f + 60, Screen.width * 0.5f, Screen.height * 0.1f), "Options", headerLeft);
				
				GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * 0.6f + 90, Screen.width * 0.5f, Screen.height * 0.1f), "How To Play The Game", headerLeft);
					
				if(PlayerPrefs.HasKey("message10"))
				{
					GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * 0.6f + 120, Screen.width * 0.5f, Screen.height * 0.1f), "Hall of Champions", headerLeft);
					GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * 0.6f + 150, Screen.width * 0.5f, Screen.height * 0.1f), "Don't Battle for Social Justice", headerLeft);
				}
				else
				{
					GUI.Label(new Rect(Screen.width * 0.12f, Screen.height * 0.6f + 120, Screen.width * 0.5f, Screen.height * 0.1f), "Don't Battle for Social Justice", headerLeft);
				}
					
				GUI.DrawTexture(new Rect (Screen.width * 0.12f - 20, Screen.height * 0.6f + 30 + 6 + (selectorNum * 30), 16, 16), selector);
				
				// After any run has ended, a result card and a share button replace the animated
				// controls picture.
				if(lastName != string.Empty)
				{
					// The button swaps to buttonB while the mouse is over tweetRect and shows
					// buttonA otherwise. Both open the same share page.
					if(tweetRect.Contains(Event.current.mousePosition))
					{
						if(GUI.Button(tweetRect, buttonB))
						{
							// The shared text lower-cases the first letter of message, and the name
							// and message are URL-encoded (spaces become plus signs) for the query string.
							Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Net.WebUtility.UrlEncode(lastName.ToUpper()) + "+the+Social+Justice+" + lastSelection.ToString() + "+" + System.Net.WebUtility.UrlEncode(char.ToLower(message[0]) + message.Substring(1)) + "+%23SocialJusticeWarriors&url=http%3A%2F%2Frenravex.example%2FSJW&related=renravex");
						}
					}
					else if(GUI.Button(tweetRect, buttonA))
					{
						Application.OpenURL("https://twitter.com/intent/tweet?text=" + System.Net.WebUtility.UrlEncode(lastName.ToUpper()) + "+the+Social+Justice+" + lastSelection.ToString() + "+" + System.Net.WebUtility.UrlEncode(char.ToLower(message[0]) + message.Substring(1)) + "+%23SocialJusticeWarriors&url=http%3A%2F%2Frenravex.example%2FSJW&related=renravex");
					}
					
					// The card lines are stacked at 0.74 * height: the name at +0, the class at
					// +18, the deeds at +40 and the defeat phrase at +62.
					GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.74f, Screen.width * 0.75f, 25), lastName.ToUpper(), centerStyle);				
					
					if(lastDefeated == 0)
					{
						GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.74f + 40, Screen.width * 0.75f, 25), "Didn't fight anyone in the name of justice.", centerStyle);
					}
					else
					{
						GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.74f + 40, Screen.width * 0.75f, 25), message + ".", centerStyle);
					}
					
					// charSheet is treated as four rows of quarter height, using column 0. Texture
					// coordinate v starts at the bottom, so 0.75 is the top row (Paladin) and 0 is
					// the bottom row (Rogue). Champion uses the first quarter-width column of the
					// champions texture at full height.
					switch(lastSelection)
					{	
						case CharSelectEnum.Paladin:
							GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.74f + 18, Screen.width * 0.75f, 25), "the Social Justice Paladin", centerStyle);
							GUI.DrawTextureWithTexCoords(new Rect(Screen.width * 0.68f - 70, Screen.height * 0.61f - 70, 140, 140), charSheet, new Rect(0, 0.75f, 0.25f, 0.25f));
							break;
						case CharSelectEnum.Cleric:
							GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.74f + 18, Screen.width * 0.75f, 25), "the Social Justice Cleric of r/" + lastSub.ToLower(), centerStyle);
							GUI.DrawTextureWithTexCoords(new Rect(Screen.width * 0.68f - 70, Screen.height * 0.61f - 70, 140, 140), charSheet, new Rect(0, 0.5f, 0.25f, 0.25f));
							break;
						case CharSelectEnum.Mage:
							GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.74f + 18, Screen.width * 0.75f, 25), "the Social Justice Mage", centerStyle);
							GUI.DrawTextureWithTexCoords(new Rect(Screen.width * 0.68f - 70, Screen.height * 0.61f - 70, 140, 140), charSheet, new Rect(0, 0.25f, 0.25f, 0.25f));
							break;
						case CharSelectEnum.Rogue:
							GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.74f + 18, Screen.width * 0.75f, 25), "the Social Justice Rogue", centerStyle);
							GUI.DrawTextureWithTexCoords(new Rect(Screen.width * 0.68f - 60, Screen.height * 0.61f - 70, 140, 140), charSheet, new Rect(0, 0, 0.25f, 0.25f));
							break;
						case CharSelectEnum.Champion:
							GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.74f + 18, Screen.width * 0.75f, 25), "the Social Justice Champion", centerStyle);
							GUI.DrawTextureWithTexCoords(new Rect(Screen.width * 0.68f - 60, Screen.height * 0.61f - 70, 140, 140), champions, new Rect(0, 0, 0.25f, 1f));
							break;
					}
					
					// submessage holds the defeat phrase that setHighScore picked.
					if(lastDefeated > 0)
					{
						GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.74f + 62, Screen.width * 0.75f, 25), submessage + ".", centerStyle);
					}
					else
					{
						GUI.Label(new Rect(Screen.width * 0.32f, Screen.height * 0.74f + 62, Screen.width * 0.75f, 35), "Defeated by apathy.", centerStyle);
					}
				}
				else if(((int)levelTime) % 2 == 0)
				{
					GUI.DrawTexture(controlsRect, controls);
				}
				else if(((int)levelTime) % 4 == 1)
				{
					GUI.DrawTexture(controlsRect, controls1);
				}
				else
				{
					GUI.DrawTexture(controlsRect, controls2);
				}
				break;
			case MenuEnum.Options:
				GUI.DrawTexture(new Rect (Screen.width * 3 / 20, Screen.height / 20, Screen.width * 7 / 10, Screen.width * 21 / 80), title); 
				
				// The Options rows are drawn from the bottom up at height / 2 + 50 + 30k. The
				// values of k match selectorNum: Erase 0, Resolution 1, Fullscreen 2, Volume 3 and
				// Back 4.
				GUI.Label(new Rect(Screen.width / 6, Screen.height / 2 + 170, Screen.width * 0.5f, Screen.height * 0.1f), "Back", headerLeft);
				GUI.Label(new Rect(Screen.width / 6, Screen.height / 2 + 140, Screen.width * 0.5f, Screen.height * 0.1f), "Audio Volume:  " + (volumeCounter * 5), headerLeft);
				if(fullscreen)
				{
					GUI.Label(new Rect(Screen.width / 6, Screen.height / 2 + 110, Screen.width * 0.5f, Screen.height * 0.1f), "Fullscreen:  Enabled", headerLeft);
				}
				else
				{
					GUI.Label(new Rect(Screen.width / 6, Screen.height / 2 + 110, Screen.width * 0.5f, Screen.height * 0.1f), "Fullscreen:  Windowed", headerLeft);
				}
				// This shows the pending choice, which may differ from the current screen size
				// until SaveOptions applies it.
				GUI.Label(new Rect(Screen.width / 6, Screen.height / 2 + 80, Screen.width * 0.5f, Screen.height * 0.1f), "Resolution:  " + resolutions[resolution].x.ToString() + " x " + resolutions[resolution].y.ToString(), headerLeft);
				GUI.Label(new Rect(Screen.width / 6, Screen.height / 2 + 50, Screen.width * 0.5f, Screen.height * 0.1f), "Erase high scores", headerLeft);
				
				if(erase)
				{
					GUI.Label(new Rect(Screen.width * 0.5f, Screen.height / 2 + 50, Screen.width * 0.5f, Screen.height * 0.1f), "Press Enter again to erase high scores.", headerLeft);
				}
				else if(erased)
				{
					GUI.Label(new Rect(Screen.width * 0.5f, Screen.height / 2 + 50, Screen.width * 0.5f, Screen.height * 0.1f), "High scores cleared.", headerLeft);
				}
				
				GUI.DrawTexture(new Rect (Screen.width / 6 - 20, (Screen.height / 2 + 50 + 6 + (selectorNum * 30)), 16, 16), selector);
				break;
			case MenuEnum.Champions:
				GUI.DrawTexture(new Rect(Screen.width * 0.01f, 0, 150, 450), tapestry);
				GUI.DrawTexture(new Rect(Screen.width * 0.99f - 150, 0, 150, 450), tapestry);
				
				GUI.Label(new Rect(Screen.width * 0.5f - 125, Screen.height * 0.02f, 250, 50), "The Hall of Champions", headerCenter);
					
				// Rows are 65 pixels apart, and only the first highScoreDisplay slots are drawn.
				// Empty slots are skipped but still keep their row spacing.
				for(i = 0; i < highScoreDisplay; i++)
				{					
					if(message1[i] != string.Empty)
					{
						// When the text contains "Champion" directly followed by a class word,
						// that class word is removed everywhere in the line. The match runs over
						// the whole stored line, including the player's name.
						if(message1[i].Contains("ChampionPaladin"))
						{							
							GUI.Label(new Rect(Screen.width * 0.22f, Screen.height * 0.09f + 65 * i, Screen.width * 0.6f, 65), message1[i].Replace("Paladin", string.Empty) + ". " + message2[i] + ".");
						}
						else if(message1[i].Contains("ChampionCleric"))
						{
							GUI.Label(new Rect(Screen.width * 0.22f, Screen.height * 0.09f + 65 * i, Screen.width * 0.6f, 65), message1[i].Replace("Cleric", string.Empty) + ". " + message2[i] + ".");
						}
						else if(message1[i].Contains("ChampionMage"))
						{						
							GUI.Label(new Rect(Screen.width * 0.22f, Screen.height * 0.09f + 65 * i, Screen.width * 0.6f, 65), message1[i].Replace("Mage", string.Empty) + ". " + message2[i] + ".");
						}
						else if(message1[i].Contains("ChampionRogue"))
						{							
							GUI.Label(new Rect(Screen.width * 0.22f, Screen.height * 0.09f + 65 * i, Screen.width * 0.6f, 65), message1[i].Replace("Rogue", string.Empty) + ". " + message2[i] + ".");
						}
						else
						{
							GUI.Label(new Rect(Screen.width * 0.22f, Screen.height * 0.09f + 65 * i, Screen.width * 0.6f, 65), message1[i] + ". " + message2[i] + ".");
						}
						
						
						// "Champion" is checked first, so any line containing it gets the champion
						// portrait even if a class word also appears.
						if(message1[i].Contains("Champion"))
						{
							GUI.DrawTextureWithTexCoords(new Rect(Screen.width * 0.2f - 50, Screen.height * 0.06f + 65 * i, 60, 60), champions, new Rect(0, 0, 0.25f, 1f));
						}
						else if(message1[i].Contains("Paladin"))
						{
							GUI.DrawTextureWithTexCoords(new Rect(Screen.width * 0.2f - 50, Screen.height * 0.06f + 65 * i, 60, 60), charSheet, new Rect(0, 0.75f, 0.25f, 0.25f));
						}
						else if(message1[i].Contains("Cleric"))
						{
							GUI.DrawTextureWithTexCoords(new Rect(Screen.width * 0.2f - 50, Screen.height * 0.06f + 65 * i, 60, 60), charSheet, new Rect(0, 0.5f, 0.25f, 0.25f));
						}
						else if(message1[i].Contains("Mage"))
						{						
							GUI.DrawTextureWithTexCoords(new Rect(Screen.width * 0.2f - 50, Screen.height * 0.06f + 65 * i, 60, 60), charSheet, new Rect(0, 0.25f, 0.25f, 0.25f));
						}
						else if(message1[i].Contains("Rogue"))
						{							
							GUI.DrawTextureWithTexCoords(new Rect(Screen.width * 0.2f - 50, Screen.height * 0.06f + 65 * i, 60, 60), charSheet, new Rect(0, 0, 0.25f, 0.25f));
						}
					}
				}
				
				break;
			case MenuEnum.CharSelect:
				GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.09f, 600, 35), playerName.ToUpper(), headerCenter);
				// The cursor blinks while the name is still the default. sin(levelTime * 4) is
				// negative for half of each period of about 1.57 seconds.
				if(playerName.Equals("Your Name") && Mathf.Sin(levelTime * 4) < 0)
				{
					GUI.DrawTexture(new Rect(Screen.width * 0.5f + 62, Screen.height * 0.09f, 24, 24), cursor);
				}

				// This cast relies on CharSelectEnum listing the classes in slot order.
				GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.09f + 30, 600, 35), "the Social Justice " + ((CharSelectEnum)selectorNum).ToString(), headerCenter);
	
				GUI.Label(new Rect(0, Screen.height * 0.9f, Screen.width, 200), charDescript[selectorNum], headerCenter);
				break;
			case MenuEnum.Subselect:
				GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.09f, 600, 35), playerName.ToUpper(), headerCenter);
				GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.09f + 30, 600, 35), "the Social Justice " + ((CharSelectEnum)selectorNum).ToString(), headerCenter);
				GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.09f + 60, 600, 35), "Your patron deity is r/" + subName.ToLower(), headerCenter);
				// The cursor after "r/" blinks only while no subreddit name has been typed.
				if(subName.Equals(string.Empty) && Mathf.Sin(levelTime * 4) < 0)
				{
					GUI.DrawTexture(new Rect(Screen.width * 0.5f + 118, Screen.height * 0.09f + 60, 24, 24), cursor);
				}
				GUI.Label(new Rect(0, Screen.height * 0.9f, Screen.width, 200), charDescript[selectorNum], headerCenter);
				break;
			case MenuEnum.Credits:
				GUI.DrawTexture(new Rect(Screen.width * 0.01f, 0, 150, 450), tapestry);
				GUI.DrawTexture(new Rect(Screen.width * 0.99f - 150, 0, 150, 450), tapestry);
				
				GUI.Label(new Rect(Screen.width * 0.18f, Screen.height * 0.02f, Screen.width * 0.64f, 70), "\"Never argue with a fool; onlookers may not be able to tell the difference.\" - Mark Twain", headerCenter);
				
				GUI.Label(new Rect(Screen.width * 0.18f, Screen.height * 0.3f - 50, Screen.width * 0.64f, 35), "created by", headerCenter);
				GUI.Label(new Rect(Screen.width * 0.18f, Screen.height * 0.3f, Screen.width * 0.64f, 35), "ALEX MORROW the Designer and Programmer", headerCenter);
				GUI.Label(new Rect(Screen.width * 0.18f, Screen.height * 0.3f + 50, Screen.width * 0.64f, 35), "SAM RIVERS the Composer", headerCenter);
				GUI.Label(new Rect(Screen.width * 0.18f, Screen.height * 0.3f + 100, Screen.width * 0.64f, 35), "ROBIN HALE the Artist", headerCenter);
		
				if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.76f - 40, Screen.width * 0.9f, 35), "For more challenging games, visit www.renravex.example", headerCenter))
				{
					Application.OpenURL("http://www.renravex.example");
				}
				if(GUI.Button(new Rect(Screen.width * 0.05f, Screen.height * 0.76f, Screen.width * 0.9f, 35), "Or follow their development with @Renravex", headerCenter))
				{
					Application.OpenURL("http://www.twitter.com/Renravex");
				}

				
				// This hint matches the Credits keys in Update: Enter quits and Back returns to
				// the main menu.
				GUI.Label(new Rect(Screen.width * 0.18f, Screen.height * 0.93f, Screen.width * 0.64f, 35), "Press ENTER to quit / Press ESC to go back", headerCenter);
				break;
				
			case MenuEnum.HowTo:
				switch(howToMenu)
				{
					case 0:
						// Each page is drawn full width at a 1024:576 aspect and centred
						// vertically. At a width of 1280 the image is 720 high and placed at
						// height / 2 - 360.
						GUI.DrawTexture(new Rect(0, Screen.height / 2 - 576 * Screen.width / 2048, Screen.width, 576 * Screen.width / 1024), howTo1);
						break;
					case 1:
						GUI.DrawTexture(new Rect(0, Screen.height / 2 - 576 * Screen.width / 2048, Screen.width, 576 * Screen.width / 1024), howTo2);
						break;
					case 2:
						GUI.DrawTexture(new Rect(0, Screen.height / 2 - 576 * Screen.width / 2048, Screen.width, 576 * Screen.width / 1024), howTo3);
						break;
				}
				break;
		}
		
		// Drawn after the switch, so the overlay covers every screen. The offsets and sizes grow
		// with lastAnimTime, which makes the tiles shift and repeat twice a second.
		if(ninenineone)
		{
			GUI.DrawTexture(new Rect(-5 + lastAnimTime * 10, -5 + lastAnimTime * 10, (Screen.width / 2) + (lastAnimTime * 30), (Screen.height / 2) + lastAnimTime), glitched);
			GUI.DrawTexture(new Rect((Screen.width / 2) - 5 - lastAnimTime * 10, -5 + lastAnimTime * 10, (Screen.width / 2) + (lastAnimTime * 30), (Screen.height / 2) + lastAnimTime), glitched);
			GUI.DrawTexture(new Rect(-5 + lastAnimTime * 10, (Screen.height / 2) - lastAnimTime * 10, (Screen.width / 2) + (lastAnimTime * 30), (Screen.height / 2) + lastAnimTime), glitched);
			GUI.DrawTexture(new Rect((Screen.width / 2) - 3 - lastAnimTime * 10, (Screen.height / 2) - lastAnimTime * 10, (Screen.width / 2) + (lastAnimTime * 30), (Screen.height / 2) + lastAnimTime), glitched);
			GUI.DrawTexture(new Rect(lastAnimTime * 30, -20 + lastAnimTime * 20, Screen.width + lastAnimTime * 2, Screen.height / 5 + lastAnimTime), glitched);
			GUI.DrawTexture(new Rect(- lastAnimTime * 20, (Screen.height / 4 - 20) - lastAnimTime * 20, Screen.width + lastAnimTime * 2, Screen.height / 5 + lastAnimTime), glitched);
			GUI.DrawTexture(new Rect(lastAnimTime * 30, (Screen.height / 2 - 20) - lastAnimTime * 20, Screen.width + lastAnimTime * 2, Screen.height / 6 + lastAnimTime), glitched);
			GUI.DrawTexture(new Rect(- lastAnimTime * 30, (Screen.height * 3 / 4 - 40) - lastAnimTime * 20, Screen.width + lastAnimTime * 2, Screen.height / 5 + lastAnimTime), glitched);
			GUI.DrawTexture(new Rect(lastAnimTime * 30, Screen.height - 60 + lastAnimTime * 20, Screen.width + lastAnimTime * 2, Screen.height / 5 + lastAnimTime), glitched);
			// The shared glitchStyle has its font size changed on every call, to 80–84 and 60–64
			// pixels across each half-second cycle.
			glitchStyle.fontSize = 80 + (int)(lastAnimTime * 10);
			GUI.Label(new Rect(0, Screen.height / 4, Screen.width, 200), "HUMANS ARE SO PREDICTABLE", glitchStyle);
			glitchStyle.fontSize = 60 + (int)(lastAnimTime * 10);
			GUI.Label(new Rect(0, Screen.height * 2 / 3, Screen.width, 200), "W  A  T  S  C  P  E  D  S  C  R", glitchStyle);
		}
	}
	
	
	
	/// <summary>
	/// Builds a score line from random phrases, inserts it into the ten saved slots in descending
	/// order of scoreDefeated, and leaves message holding the deeds text for the main-menu card.
	/// scoreClass must be a class name such as "Mage", and scoreType is 0, 1 or 2 for the apathy,
	/// sanity or reputation phrases.
	/// </summary>
	private void setHighScore(string scoreName, string scoreClass, int scoreDefeated, int scoreType)
	{
		bool foundSpot = false;
		
		// All ten slots are reloaded from PlayerPrefs, with missing keys becoming an empty string
		// or 0, so the shifting below copies current values.
		for(int i = 0; i < 10; i++)
		{
			if(PlayerPrefs.HasKey("message1" + i))
			{
				message1[i] = PlayerPrefs.GetString("message1" + i);
			}
			else
			{
				message1[i] = string.Empty;
			}
			
			if(PlayerPrefs.HasKey("message2" + i))
			{
				message2[i] = PlayerPrefs.GetString("message2" + i);
			}
			else
			{
				message2[i] = string.Empty;
			}
			
			if(PlayerPrefs.HasKey("defeated" + i))
			{
				defeated[i] = PlayerPrefs.GetInt("defeated" + i);
			}
			else
			{
				defeated[i] = 0;
			}
		}
		
		// For example, a player named "ann" as Mage with 3 defeats might get "ANN the Social
		// Justice Mage immolated 3 trolls in the Lair of the Dark Wolf".
		message = scoreName.ToUpper() +  " the Social Justice ";
				
		switch (scoreClass)
		{
			case "Paladin":
				message += "Paladin ";
				submessage = "crusaded against ";
				break;
				
			case "Cleric":
				// The Cleric line uses this object's subName, which is the text typed on the
				// Subselect screen.
				message += "Cleric of r/" + subName.ToLower() + " ";
				submessage = "remained paragon despite ";
				break;
				
			case "Mage":
				message += "Mage ";
				submessage = "immolated ";
				break;
				
			case "Rogue":
				message += "Rogue ";
				submessage = "backstabbed ";
				break;
				
			case "Champion":
				// Reaching this case unlocks HERO. A champion always keeps the verb "saved ".
				if(SteamManager.Initialized)
				{
					SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.HERO);
				}
				message += "Champion ";
				submessage = "saved ";
				break;
		}
		
		// For any other class, the class verb survives only when Random.value is at most 0.05,
		// about one time in twenty. Otherwise a random verb replaces it.
		if(UnityEngine.Random.value > 0.05f && scoreClass != "Champion")
		{
			submessage = scoreAction[UnityEngine.Random.Range(0, scoreAction.Count)];
		}
		
		message += submessage + scoreDefeated + scoreTrolls[UnityEngine.Random.Range(0, scoreTrolls.Count)];
		
		// Any count other than 1 gets the plural "s", including 0.
		if(scoreDefeated != 1)
		{
			message += "s in the ";
		}
		else
		{
			message += " in the ";
		}
		
		message += noun1[UnityEngine.Random.Range(0, noun1.Count)] + "of the " + adjective[UnityEngine.Random.Range(0, adjective.Count)] + noun2[UnityEngine.Random.Range(0, noun2.Count)];
		
		// submessage is reused here: the verb is already inside message, so it is overwritten with
		// the defeat line. A scoreType outside 0–2 leaves the verb in place.
		switch (scoreType)
		{
			case 0:
				submessage = scoreDefeat[UnityEngine.Random.Range(0, scoreDefeat.Count)] +  apathyDefeat[UnityEngine.Random.Range(0, apathyDefeat.Count)];
				break;
				
			case 1:
				submessage = scoreDefeat[UnityEngine.Random.Range(0, scoreDefeat.Count)] + sanityDefeat[UnityEngine.Random.Range(0, sanityDefeat.Count)];
				break;
				
			case 2:
				submessage = scoreDefeat[UnityEngine.Random.Range(0, scoreDefeat.Count)] + repDefeat[UnityEngine.Random.Range(0, repDefeat.Count)];
				break;
		}
				
		// The new entry goes into the first slot whose count is strictly lower. For example, with
		// counts 9, 5, 0…, a score of 5 lands in slot 2. Ties go below the older entry, and a
		// score of 0 is never stored.
		for(int i = 0; i < 10; i++)
		{
			if(!foundSpot)
			{
				if(scoreDefeated > defeated[i])
				{
					foundSpot = true;
					PlayerPrefs.SetString("message1" + i, message);
					PlayerPrefs.SetString("message2" + i, submessage);
					PlayerPrefs.SetInt("defeated" + i, scoreDefeated);
				}
			}
			else
			{
				// Each later slot takes the previous slot's old value from the in-memory copy, so
				// everything shifts down by one and the old slot 9 is dropped.
				PlayerPrefs.SetString("message1" + i, message1[i - 1]);
				PlayerPrefs.SetString("message2" + i, message2[i - 1]);
				PlayerPrefs.SetInt("defeated" + i, defeated[i - 1]);
			}
		}
		PlayerPrefs.Save();
		
		// Removes the name, "the Social Justice" and the class prefix. For a Cleric this leaves
		// "of r/sub ", which the next line strips, so "ANN the Social Justice Cleric of r/x
		// smote…" becomes "smote…".
		message = message.Replace(scoreName.ToUpper() +  " the Social Justice " + scoreClass + " ", string.Empty);
		message = message.Replace("of r/" + subName.ToLower() + " ", string.Empty);
		// Capitalizes the first letter for the result card. The share text lowers it again.
		message = char.ToUpper(message[0]) + message.Substring(1);
	}
	
	/// <summary>
	/// Shows all four character models with their Animators plus the spotlight. The caller starts
	/// the particles.
	/// </summary>
	private void enableCharSelect()
	{
		paladin.renderer.enabled = true;
		paladinAnim.enabled = true;
		
		cleric.renderer.enabled = true;
		clericAnim.enabled = true;
		
		mage.renderer.enabled = true;
		mageAnim.enabled = true;
		
		rogue.renderer.enabled = true;
		rogueAnim.enabled = true;
		
		spotlight.renderer.enabled = true;
	}
	
	/// <summary>
	/// Leaves only the cleric model and the spotlight visible while the subreddit name is typed.
	/// </summary>
	private void enableSubSelect()
	{
		paladin.renderer.enabled = false;
		paladinAnim.enabled = false;
		
		mage.renderer.enabled = false;
		mageAnim.enabled = false;
		
		rogue.renderer.enabled = false;
		rogueAnim.enabled = false;
	}
	
	/// <summary>
	/// Hides all four models and the spotlight and stops the particles before play starts or the
	/// menu returns to Main.
	/// </summary>
	private void disableCharSelect()
	{
		paladin.renderer.enabled = false;
		paladinAnim.enabled = false;
		
		cleric.renderer.enabled = false;
		clericAnim.enabled = false;
		
		mage.renderer.enabled = false;
		mageAnim.enabled = false;
		
		rogue.renderer.enabled = false;
		rogueAnim.enabled = false;
		
		spotlight.renderer.enabled = false;
		
		particles.Stop();
	}
	
	/// <summary>
	/// Leaves Options and saves volume and resolution; fullscreen was already saved when it was
	/// toggled. The screen mode is changed only if the size or mode differs. The row count and
	/// rects are recomputed as in Awake, and the cursor lands on the main-menu Options row.
	/// </summary>
	private void SaveOptions()
	{
		menuState = MenuEnum.Main;
		PlayerPrefs.SetFloat("musicVolume", musicVolume);
		PlayerPrefs.SetInt("resolution", resolution);
		PlayerPrefs.Save();
		
		if(Screen.width != resolutions[resolution].x || 
			Screen.height != resolutions[resolution].y || 
			Screen.fullScreen != fullscreen)
		{
			Screen.SetResolution((int)resolutions[resolution].x, (int)resolutions[resolution].y, fullscreen);
		}

		if(resolutions[resolution].y > 700)
		{
			highScoreDisplay = 10;
		}
		else
		{
			highScoreDisplay = 7;
		}

		controlsRect = new Rect(resolutions[resolution].x * 0.57f, resolutions[resolution].y * 0.6f + 30, 300, 180);
		tweetRect = new Rect(resolutions[resolution].x * 0.68f - 90, resolutions[resolution].y * 0.74f + 88, 220, 54);
		
		
		selectorNum = 1;
		
		erase = false;
		erased = false;
	}
}
