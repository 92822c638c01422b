/*
 * Runs the player's side of a turn-based exchange. It holds the sanity and reputation stats, kept
 * in 0–100, a seven-slot per-class Attack table with four slots in a menu, a sprite-sheet
 * animation and the GUI that draws them. Start loads assets, builds frame tables and fills the
 * attack table. Update then switches into or out of Champion, eases damage overlays, rotates menu
 * slots, reads input and steps the animation. The public DoAttack, TakeAttack and endTurn move
 * playerState between Attacking, Receiving and Waiting, which decides what Update handles and what
 * OnGUI paints. The damage and boost fields carry each turn's numbers to the bars.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {
	/// <summary>
	/// Must be assigned before Start runs: Start fetches six named styles from it once, and OnGUI
	/// makes it the active skin on every call.
	/// </summary>
	public GUISkin messageSkin;

	/// <summary>
	/// Each value picks a branch in InitializeAttacks, DoAttack, Update's menu rules and the
	/// portrait switch. Update moves the player into Champion and back out again on stat
	/// thresholds.
	/// </summary>
	public enum CharEnum {
		Paladin,
		Cleric,
		Mage,
		Rogue,
		Champion
	}
	/// <summary>
	/// Read by Start to choose the portrait, so it has to be set before Start runs. It defaults to
	/// Paladin, the first enum value. A later change affects the attack table only once
	/// InitializeAttacks runs again.
	/// </summary>
	public CharEnum playerType;
	/// <summary>
	/// Written in this class only when Update promotes the player to Champion. It is read back when
	/// reputation falls below 30, to restore the class and its portrait.
	/// </summary>
	public CharEnum defaultType;
	
	/// <summary>
	/// Waiting and Druid both enable menu rotation and vertical input in Update. OnGUI shows the
	/// attack list for Waiting and the question with four answers for Druid. Nothing in this class
	/// sets Druid.
	/// </summary>
	public enum PlayerState {
		Waiting,
		Attacking,
		Receiving,
		Druid
	}
	public PlayerState playerState;

	public string playerName = "PlayerName";
	/// <summary>
	/// Both stats are clamped to 0–100 at the end of every Update. OnGUI treats them as percentages
	/// of the bar height.
	/// </summary>
	public int sanity = 50;
	public int reputation = 50;
	/// <summary>
	/// Start overwrites every texture field in this group with a Resources.Load result, so
	/// inspector values for them are replaced.
	/// </summary>
	public Texture2D selector;
	public Texture2D headerBox;
	public Texture2D messageBox;
	public Texture2D indicatorBox;
	public Texture2D bpixel;
	public Texture2D b2pixel;
	public Texture2D gpixel;
	public Texture2D g2pixel;
	public Texture2D rpixel;
	/// <summary>
	/// Menu cursor, wrapped to 0–3 by Update. Used as the row index into playerAttacks and, in the
	/// Druid panel, to position the cursor beside answers.
	/// </summary>
	public int selectorNum;

	/// <summary>
	/// Sheet sampled by OnGUI with the frame rectangles below; face is the portrait drawn in the
	/// header.
	/// </summary>
	public Texture2D character;
	public Texture2D face;

	/// <summary>
	/// Each value has a matching Rect[] of frames and float[] of per-frame durations. Update
	/// advances drawFrame through them and OnGUI draws the frame it indexes.
	/// </summary>
	public enum AnimEnum {
		typing,
		hit1,
		hit2,
		hit3,
		death,
		confused
	}
	/// <summary>
	/// nextAnim is a request. Update copies it into currentAnim only when a frame step happens
	/// while drawFrame is 0, that is, while the idle cell shared by every animation is on screen.
	/// The new animation is then shown from its frame 1.
	/// </summary>
	public AnimEnum currentAnim;
	public AnimEnum nextAnim;
	/// <summary>
	/// Rectangles are normalised texture coordinates on the character sheet. A size of 0.125 is one
	/// eighth, so the sheet is read as an 8×8 grid, and y = 0.875 is the top row because Unity
	/// texture coordinates start at the bottom. Update's wrap checks match these lengths (4, 5, 5,
	/// 10, 8), except for death, which has no wrap.
	/// </summary>
	public Rect[] typing = new Rect[4];
	public Rect[] hit1 = new Rect[5];
	public Rect[] hit2 = new Rect[5];
	public Rect[] hit3 = new Rect[10];
	public Rect[] death = new Rect[22];
	public Rect[] confused = new Rect[8];
	/// <summary>
	/// Seconds each frame stays on screen, indexed like the matching Rect array and filled in
	/// Start.
	/// </summary>
	public float[] typingTime = new float[4];
	public float[] hit1Time   = new float[5];
	public float[] hit2Time   = new float[5];
	public float[] hit3Time   = new float[10];
	public float[] deathTime  = new float[22];
	public float[] confusedTime = new float[8];
	/// <summary>
	/// Refers to the duration array of the playing animation. Assigning an array shares it; it does
	/// not copy it. Start points it at typingTime so that the first Update can index it with
	/// drawFrame.
	/// </summary>
	public float[] animTime;

	/// <summary>
	/// Maps the four menu rows to classAttacks indices. InitializeAttacks resets it to 0, 1, 2, 3.
	/// While a menu state is active, Update replaces single rows with alternative slots 4 or 5
	/// based on stats or flags.
	/// </summary>
	public int[] playerAttacks = new int[4];
	/// <summary>
	/// Slots 0–5 are filled for every class. Slot 6 is filled only by the Mage branch, where
	/// DoAttack uses it as the conjured follow-up. A slot the new class doesn't write keeps the
	/// previous class's entry.
	/// </summary>
	public Attack[] classAttacks = new Attack[7];

	/// <summary>
	/// Gates the message text in the Attacking and Receiving panels. Update and TakeAttack set it
	/// true; this class never sets it false.
	/// </summary>
	public bool visible = true;
	/// <summary>
	/// Text for the message panel, written by DoAttack and TakeAttack. message2 carries
	/// TakeAttack's artifact note until it is appended to message1 and cleared.
	/// </summary>
	public string message1 = string.Empty;
	public string message2 = string.Empty;

	/// <summary>
	/// Filled from messageSkin in Start and reused on every OnGUI call.
	/// </summary>
	public GUIStyle centerstyle;
	public GUIStyle headerLeft;
	public GUIStyle redstyle;
	public GUIStyle bluestyle;
	public GUIStyle goldstyle;
	public GUIStyle descstyle;

	/// <summary>
	/// Concatenated into the Cleric attack text when InitializeAttacks builds the entries. Changing
	/// it later alters nothing shown until InitializeAttacks runs again.
	/// </summary>
	public string subName;

	public string[] answers = new string[4];
	/// <summary>
	/// Count of incoming attacks that missed. TakeAttack sets rangerFavor when it reaches 6, 12,
	/// 18, 24 or 30.
	/// </summary>
	public int misses;
	/// <summary>
	/// Shown as "Level N" in the header when above zero; this class never changes it.
	/// </summary>
	public int defeated;
	/// <summary>
	/// An empty name means no artifact. Otherwise TakeAttack subtracts 2 + artifactBonus from one
	/// damage type per unblocked hit.
	/// </summary>
	public string artifactName = string.Empty;
	public int artifactBonus;
	/// <summary>
	/// Replaced with a fresh all-false array whenever Update changes the class; not otherwise read
	/// or written here.
	/// </summary>
	public bool[] attacksUsed = new bool[6];

	public Vector2 selectorPos;
	/// <summary>
	/// Both shift the whole GUI through the outer BeginGroup: offsetX moves it left and offsetY
	/// moves it down.
	/// </summary>
	public int offsetX;
	public int offsetY;

	/// <summary>
	/// Time.time when Start ran. levelTime counts seconds from it and is the clock for input
	/// throttling, animation steps and the question-mark flicker.
	/// </summary>
	public float startTime;
	public float levelTime;
	/// <summary>
	/// levelTime of the last accepted cursor move; input is ignored for 0.2 s after it.
	/// lastAnimTime is the levelTime of the last frame step.
	/// </summary>
	public float lastInputTime;
	public float lastUpdateTime;
	public float lastAnimTime;
	/// <summary>
	/// Index into both the frame array and the duration array of the playing animation.
	/// </summary>
	public int drawFrame;
	/// <summary>
	/// Last roll from TakeAttack, kept as a field and compared against the attack's toHit.
	/// </summary>
	public float hitRoll;

    /// <summary>
    /// Volume for clips played in Update and DoAttack. Inside TakeAttack, the parameter of the same
    /// name hides this field, so the caller's value is used there.
    /// </summary>
    public float musicVolume;

	public float inputY;
	/// <summary>
	/// Damage from the last hit as a float. OnGUI prints it as a negative number and draws it in
	/// red on the bar. At the start of the next hit, TakeAttack moves a negative value over to the
	/// boost field.
	/// </summary>
	public float sanityDamage;
	public float repDamage;
	/// <summary>
	/// The last move's cost when positive or a gain when negative. DoAttack writes the cost, and a
	/// parry writes -5. OnGUI draws positive values in red and negative ones in the lighter colour
	/// with a "+" label.
	/// </summary>
	public float sanityBoost;
	public float repBoost;
	/// <summary>
	/// Trailing copies that Update eases toward the live values, so overlays shrink over time
	/// instead of vanishing at once.
	/// </summary>
	public float sanityDamageLast;
	public float repDamageLast;
	public float sanityBoostLast;
	public float repBoostLast;
	/// <summary>
	/// Counts DoAttack calls since the last move that set caustic. Reaching 20, 40, 60, 80 or 100
	/// sets bardFavor.
	/// </summary>
	public int turnsSinceCaustic;
public float damaged;
public int rangerTurns;
/// <summary>
/// Reputation damage of the last hit, worked out even when blocking. When it is above 10, the
/// Champion menu offers slot 4 on row 1.
/// </summary>
public float lastRepAttack;
	public bool playerSpawn;

	/// <summary>
	/// Set by the Paladin's slot 3. The next TakeAttack uses it up on a hit, or on a miss by an
	/// attack with sanity damage. Promotion to Champion also clears it.
	/// </summary>
	public bool blocking;
	/// <summary>
	/// Mage charge flag, set by slot 3. The next DoAttack consumes it and returns slot 6 instead of
	/// the selection. Promotion to Champion clears it.
	/// </summary>
	public bool conjuring;
/// <summary>
/// caustic and causticLife are set by Paladin 2, Cleric 2, Mage 2 and Rogue 1 and 2; neither is
/// read or cleared in this class.
/// </summary>
public bool caustic;
/// <summary>
/// Set together with dying when TakeAttack's rescue fires. OnGUI then hides the trailing overlays
/// and draws the pending loss inside the bar. Not cleared here.
/// </summary>
public bool necro;
public bool dying;
/// <summary>
/// Rogue flag, set by slot 3 and cleared at the start of every Rogue attack. While it is set,
/// Update puts slot 5 on row 3. Cleric slot 3 also sets it, but the Cleric menu rules never read
/// it.
/// </summary>
public bool inShadows;
public bool causticLife;
	public AudioClip playerHit;
	public AudioClip playerHit2;
	public AudioClip up;
	public AudioClip down;
	public AudioClip laughter;
	public AudioClip champion;
	/// <summary>
	/// Both are set true at milestones in DoAttack and TakeAttack and never cleared in this class.
	/// </summary>
	public bool bardFavor;
	public bool rangerFavor;

	public AudioClip riposte;
	public AudioClip counterattack;
	public AudioClip lunge;
	public AudioClip parry;
	public AudioClip feint;
	public AudioClip coupdegrace;

	public AudioClip refute;
	public AudioClip repudiate;
	public AudioClip retort;
	public AudioClip retire;
	public AudioClip revenge;
	public AudioClip thunder;

	public AudioClip freeze;
	public AudioClip lightning;
	public AudioClip fireball;
	public AudioClip charge;
	public AudioClip summon;
	public AudioClip entrap;
	public AudioClip critical;

	public AudioClip crossbow;
	public AudioClip knives;
	public AudioClip poison;
	public AudioClip vanish;
	public AudioClip smokebomb;
	public AudioClip backstab;

	/// <summary>
	/// Line picked by TakeAttack when the rescue fires; message1 is left untouched in that case.
	/// </summary>
	public string necromessage = string.Empty;

	/// <summary>
	/// Heading of the Druid panel; not written in this class.
	/// </summary>
	public string question;
	
	public Texture2D paladinFace;
	public Texture2D clericFace;
	public Texture2D mageFace;
	public Texture2D rogueFace;
	public Texture2D champFace;

	// Use this for initialization
	void Start () {
		// Both stats are reset to 50 here, so inspector values for them are discarded. The frame
		// and duration tables and animTime must be ready before the first Update indexes them.
		// messageSkin must already be assigned, because its styles are fetched below.
		sanity = 50;
		reputation = 50;
		// Assets come from Resources paths; these assignments replace any inspector values.
		selector = (Texture2D)Resources.Load ("selector");
		headerBox = (Texture2D)Resources.Load ("headerbox");
		messageBox = (Texture2D)Resources.Load ("box");
		indicatorBox = (Texture2D)Resources.Load ("indicator");
		character = (Texture2D)Resources.Load ("computersheet");
		bpixel = (Texture2D)Resources.Load ("bpixel");
		gpixel = (Texture2D)Resources.Load ("gpixel");
		b2pixel = (Texture2D)Resources.Load ("bpixel2");
		g2pixel = (Texture2D)Resources.Load ("gpixel2");
		rpixel = (Texture2D)Resources.Load ("rpixel");
		paladinFace = (Texture2D)Resources.Load ("Art/Faces/paladin_face");
		clericFace = (Texture2D)Resources.Load ("Art/Faces/cleric_face");
		mageFace = (Texture2D)Resources.Load ("Art/Faces/mage_face");
		rogueFace = (Texture2D)Resources.Load ("Art/Faces/rogue_face");
		champFace = (Texture2D)Resources.Load ("Art/Faces/champ_face");
		playerHit = (AudioClip)Resources.Load ("SFX/hit");
		playerHit2 = (AudioClip)Resources.Load ("SFX/hit2");
		up = (AudioClip)Resources.Load ("SFX/up");
		down = (AudioClip)Resources.Load ("SFX/down");
		champion = (AudioClip)Resources.Load ("SFX/champion");
		laughter = (AudioClip)Resources.Load ("SFX/laughter");
		riposte = (AudioClip)Resources.Load ("SFX/riposte");
		counterattack = (AudioClip)Resources.Load ("SFX/counterattack");
		lunge = (AudioClip)Resources.Load ("SFX/lunge");
		parry = (AudioClip)Resources.Load ("SFX/parry");
		feint = (AudioClip)Resources.Load ("SFX/feint");
		coupdegrace = (AudioClip)Resources.Load ("SFX/coupdegrace");
		refute = (AudioClip)Resources.Load ("SFX/refute");
		repudiate = (AudioClip)Resources.Load ("SFX/repudiate");
		retort = (AudioClip)Resources.Load ("SFX/retort");
		retire = (AudioClip)Resources.Load ("SFX/retire");
		revenge = (AudioClip)Resources.Load ("SFX/revenge");
		thunder = (AudioClip)Resources.Load ("SFX/thundrous");
		freeze = (AudioClip)Resources.Load ("SFX/freeze");
		lightning = (AudioClip)Resources.Load ("SFX/lightning");
		fireball = (AudioClip)Resources.Load ("SFX/fireball");
		charge = (AudioClip)Resources.Load ("SFX/charge");
		summon = (AudioClip)Resources.Load ("SFX/summon");
		entrap = (AudioClip)Resources.Load ("SFX/entrap");
		critical = (AudioClip)Resources.Load ("SFX/critical");
		crossbow = (AudioClip)Resources.Load ("SFX/crossbow");
		knives = (AudioClip)Resources.Load ("SFX/knives");
		poison = (AudioClip)Resources.Load ("SFX/poison");
		vanish = (AudioClip)Resources.Load ("SFX/vanish");
		smokebomb = (AudioClip)Resources.Load ("SFX/smokebomb");
		backstab = (AudioClip)Resources.Load ("SFX/backstab");

		// Frame 0 of every animation is the same cell (0, 0.875). This is what lets Update switch
		// animations at frame 0 without a visible jump.
		typing[0] = new Rect(0,0.875f,0.125f,0.125f);
		typing[1] = new Rect(0.125f,0.875f,0.125f,0.125f);
		typing[2] = new Rect(0.250f,0.875f,0.125f,0.125f);
		typing[3] = new Rect(0.375f,0.875f,0.125f,0.125f);
		typingTime[0] = 0.1f;
		typingTime[1] = 0.1f;
		typingTime[2] = 0.1f;
		typingTime[3] = 0.1f;

		// The third frame is held for 0.6 s. The whole sequence lasts 0.1 + 0.1 + 0.6 + 0.2 + 0.1
		// = 1.1 s.
		hit1[0] = new Rect(0,0.875f,0.125f,0.125f);
		hit1[1] = new Rect(0.500f,0.875f,0.125f,0.125f);
		hit1[2] = new Rect(0.625f,0.875f,0.125f,0.125f);
		hit1[3] = new Rect(0.750f,0.875f,0.125f,0.125f);
		hit1[4] = new Rect(0.875f,0.875f,0.125f,0.125f);
		hit1Time[0] = 0.1f;
		hit1Time[1] = 0.1f;
		hit1Time[2] = 0.6f;
		hit1Time[3] = 0.2f;
		hit1Time[4] = 0.1f;

		// Second row of the sheet. The third frame is held for 0.8 s, for 1.3 s in all.
		hit2[0] = new Rect(0,0.875f,0.125f,0.125f);
		hit2[1] = new Rect(0,0.750f,0.125f,0.125f);
		hit2[2] = new Rect(0.125f,0.750f,0.125f,0.125f);
		hit2[3] = new Rect(0.250f,0.750f,0.125f,0.125f);
		hit2[4] = new Rect(0.375f,0.750f,0.125f,0.125f);
		hit2Time[0] = 0.1f;
		hit2Time[1] = 0.1f;
		hit2Time[2] = 0.8f;
		hit2Time[3] = 0.2f;
		hit2Time[4] = 0.1f;

		// Spans the second and third rows, ten frames totalling 1.4 s, with its longest hold (0.4
		// s) on frame 2.
		hit3[0] = new Rect(0,0.875f,0.125f,0.125f);
		hit3[1] = new Rect(0.500f,0.750f,0.125f,0.125f);
		hit3[2] = new Rect(0.625f,0.750f,0.125f,0.125f);
		hit3[3] = new Rect(0.750f,0.750f,0.125f,0.125f);
		hit3[4] = new Rect(0.875f,0.750f,0.125f,0.125f);
		hit3[5] = new Rect(0,0.625f,0.125f,0.125f);
		hit3[6] = new Rect(0.125f,0.625f,0.125f,0.125f);
		hit3[7] = new Rect(0.250f,0.625f,0.125f,0.125f);
		hit3[8] = new Rect(0.375f,0.625f,0.125f,0.125f);
		hit3[9] = new Rect(0.500f,0.625f,0.125f,0.125f);
		hit3Time[0] = 0.1f;
		hit3Time[1] = 0.2f;
		hit3Time[2] = 0.4f;
		hit3Time[3] = 0.1f;
		hit3Time[4] = 0.1f;
		hit3Time[5] = 0.1f;
		hit3Time[6] = 0.1f;
		hit3Time[7] = 0.1f;
		hit3Time[8] = 0.1f;
		hit3Time[9] = 0.1f;

		// Twenty-two frames over four rows. The last frame is held for 3 s.
		death[0] = new Rect(0.000f,0.875f,0.125f,0.125f);
		death[1] = new Rect(0.625f,0.625f,0.125f,0.125f);
		death[2] = new Rect(0.750f,0.625f,0.125f,0.125f);
		death[3] = new Rect(0.875f,0.625f,0.125f,0.125f);
		death[4] = new Rect(0.000f,0.500f,0.125f,0.125f);
		death[5] = new Rect(0.125f,0.500f,0.125f,0.125f);
		death[6] = new Rect(0.250f,0.500f,0.125f,0.125f);
		death[7] = new Rect(0.375f,0.500f,0.125f,0.125f);
		death[8] = new Rect(0.500f,0.500f,0.125f,0.125f);
		death[9] = new Rect(0.625f,0.500f,0.125f,0.125f);
		death[10] = new Rect(0.750f,0.500f,0.125f,0.125f);
		death[11] = new Rect(0.875f,0.500f,0.125f,0.125f);
		death[12] = new Rect(0.000f,0.375f,0.125f,0.125f);
		death[13] = new Rect(0.125f,0.375f,0.125f,0.125f);
		death[14] = new Rect(0.250f,0.375f,0.125f,0.125f);
		death[15] = new Rect(0.375f,0.375f,0.125f,0.125f);
		death[16] = new Rect(0.500f,0.375f,0.125f,0.125f);
		death[17] = new Rect(0.625f,0.375f,0.125f,0.125f);
		death[18] = new Rect(0.750f,0.375f,0.125f,0.125f);
		death[19] = new Rect(0.875f,0.375f,0.125f,0.125f);
		death[20] = new Rect(0.000f,0.250f,0.125f,0.125f);
		death[21] = new Rect(0.125f,0.250f,0.125f,0.125f);
		deathTime[0] = 0.1f;
		deathTime[1] = 0.2f;
		deathTime[2] = 0.1f;
		deathTime[3] = 0.1f;
		deathTime[4] = 0.8f;
		deathTime[5] = 0.1f;
		deathTime[6] = 0.1f;
		deathTime[7] = 0.1f;
		deathTime[8] = 0.2f;
		deathTime[9] = 0.1f;
		deathTime[10] = 0.1f;
		deathTime[11] = 0.1f;
		deathTime[12] = 0.2f;
		deathTime[13] = 0.1f;
		deathTime[14] = 0.2f;
		deathTime[15] = 0.2f;
		deathTime[16] = 0.2f;
		deathTime[17] = 0.2f;
		deathTime[18] = 0.1f;
		deathTime[19] = 0.1f;
		deathTime[20] = 0.1f;
		deathTime[21] = 3f;

		// Plays the first four death cells, holds frame 4 for 1.8 s, then steps back through cells
		// 2 and 1 to the idle cell. OnGUI flickers question marks during the hold.
		confused[0] = new Rect(0.000f,0.875f,0.125f,0.125f);
		confused[1] = new Rect(0.625f,0.625f,0.125f,0.125f);
		confused[2] = new Rect(0.750f,0.625f,0.125f,0.125f);
		confused[3] = new Rect(0.875f,0.625f,0.125f,0.125f);
		confused[4] = new Rect(0.000f,0.500f,0.125f,0.125f);
		confused[5] = new Rect(0.750f,0.625f,0.125f,0.125f);
		confused[6] = new Rect(0.625f,0.625f,0.125f,0.125f);
		confused[7] = new Rect(0.000f,0.875f,0.125f,0.125f);
		confusedTime[0] = 0.1f;
		confusedTime[1] = 0.2f;
		confusedTime[2] = 0.1f;
		confusedTime[3] = 0.1f;
		confusedTime[4] = 1.8f;
		confusedTime[5] = 0.1f;
		confusedTime[6] = 0.1f;
		confusedTime[7] = 0.1f;

		// Fills classAttacks for the starting class and resets the menu rows. The Cleric entries
		// read subName at this point, so it must already be set.
		InitializeAttacks ();

		startTime = Time.time;

		// The first Update indexes animTime[drawFrame], so it must not be null by then.
		animTime = typingTime;
		
		centerstyle = messageSkin.GetStyle("aligncenter");
		
		redstyle = messageSkin.GetStyle("red");
		
		bluestyle = messageSkin.GetStyle("blue");
		
		goldstyle = messageSkin.GetStyle("gold");
		
		descstyle = messageSkin.GetStyle("description");
		
		headerLeft = messageSkin.GetStyle("headerLeft");

		// Same class-to-portrait mapping that Update repeats when leaving Champion.
		switch (playerType) {
		case CharEnum.Paladin:
			face = paladinFace;
			break;
		case CharEnum.Cleric:
			face = clericFace;
			break;
		case CharEnum.Mage:
			face = mageFace;
			break;
		case CharEnum.Rogue:
			face = rogueFace;
			break;
		case CharEnum.Champion:
			face = champFace;
			break;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Every timer in this class compares against levelTime rather than Time.time.
		levelTime = Time.time - startTime;

		// Promotion needs reputation or sanity of 95 or more, together with reputation of at least
		// 30. Sanity 96 with reputation 20 stays put; sanity 96 with reputation 40 is promoted.
		// The demotion test below needs reputation under 30, so the same frame can never both
		// promote and demote. A pending Mage charge and a Paladin block are dropped here.
		if (playerType != CharEnum.Champion 
		    && (reputation >= 95 
		    || sanity >= 95)
		    && reputation >= 30)
		{
			AudioSource.PlayClipAtPoint (champion, Vector3.zero, musicVolume);
			conjuring = false;
			blocking = false;
			defaultType = playerType;
			playerType = CharEnum.Champion;
			face = champFace;
			InitializeAttacks();
			attacksUsed = new bool[6]; //Clear used attacks
		}
		// A Champion whose reputation drops below 30 returns to defaultType, with that class's
		// portrait and a rebuilt attack table. The achievement unlock runs only when
		// SteamManager.Initialized is true.
		if (playerType == CharEnum.Champion && reputation < 30)
		{
			AudioSource.PlayClipAtPoint (playerHit, Vector3.zero, musicVolume);
			attacksUsed = new bool[6]; //Clear used attacks
			playerType = defaultType;
			switch (playerType) {
			case CharEnum.Paladin:
				face = paladinFace;
				break;
			case CharEnum.Cleric:
				face = clericFace;
				break;
			case CharEnum.Mage:
				face = mageFace;
				break;
			case CharEnum.Rogue:
				face = rogueFace;
				break;
			case CharEnum.Champion:
				face = champFace;
				break;
			}
			if (SteamManager.Initialized) {
				SteamManager.StatsAndAchievements.UnlockAchievement (SteamStatsAndAchievements.Achievement.VILLAIN);
			}
			// Rebuilding resets playerAttacks to 0–3. Slot 6 of classAttacks keeps whatever entry
			// it held.
			InitializeAttacks();
		}

		// The red trail only moves down, at 12 points per second. Example: a 24-point hit followed
		// by a 6-point hit lets the trail fall from 24 to 6 in 1.5 s. A live value above the trail
		// makes it jump up at once.
		if (sanityDamageLast > sanityDamage)
		{
			sanityDamageLast -= 12f * Time.deltaTime;
		}
		else {
			sanityDamageLast = sanityDamage;
		}
		if (repDamageLast > repDamage)
		{
			repDamageLast -= 12f * Time.deltaTime;
		}
		else {
			repDamageLast = repDamage;
		}
		// Boost trails move both ways at 4 points per second and snap to the live value once
		// within 0.01. A cost change from 10 to 2 settles in about 2 s.
		if (sanityBoostLast > sanityBoost+0.01f)
		{
			sanityBoostLast -= 4f * Time.deltaTime;
		}
		else if (sanityBoostLast < sanityBoost-0.01f)
		{
			sanityBoostLast += 4f * Time.deltaTime;
		}
		else {
			sanityBoostLast = sanityBoost;
		}
		if (repBoostLast > repBoost+0.01f)
		{
			repBoostLast -= 4f * Time.deltaTime;
		}
		else if (repBoostLast < repBoost-0.01f)
		{
			repBoostLast += 4f * Time.deltaTime;
		}
		else {
			repBoostLast = repBoost;
		}

		// Only the two menu states act here. Attacking and Receiving fall to the default case,
		// which skips both the row swaps and input.
		switch(playerState){
			default:
				break;
			case PlayerState.Druid:
			case PlayerState.Waiting:
			visible = true;
			// Rows are reassigned on every frame from the current stats, so the offered move
			// changes as soon as a stat crosses its threshold. Paladin: sanity 60 puts slot 4 on
			// row 2 and sanity 55 puts slot 2 back; reputation above 55 puts slot 5 on row 1.
			switch (playerType) {
			case CharEnum.Paladin:
				if (sanity > 55)
				{ 
					playerAttacks[2] = 4;
				}
				else {
					playerAttacks[2] = 2;
				}
				if (reputation > 55)
				{
					playerAttacks[1] = 5;
				}
				else {
					playerAttacks[1] = 1;
				}
				break;
			// Cleric: row 2 follows sanity above 55, and row 3 needs reputation above 70 to offer
			// slot 5.
			case CharEnum.Cleric:
				if (sanity > 55)
				{ 
					playerAttacks[2] = 4;
				}
				else {
					playerAttacks[2] = 2;
				}
				if (reputation > 70)
				{ 
					playerAttacks[3] = 5;
				}
				else {
					playerAttacks[3] = 3;
				}
				break;
			// Mage: the tests are swapped compared with Paladin. Row 2 follows reputation and row
			// 1 follows sanity, both with the threshold above 55.
			case CharEnum.Mage:
				if (reputation > 55)
				{ 
					playerAttacks[2] = 4;
				}
				else {
					playerAttacks[2] = 2;
				}
				if (sanity > 55)
				{ 
					playerAttacks[1] = 5;
				}
				else {
					playerAttacks[1] = 1;
				}
				break;
			// Rogue: row 3 offers slot 5 while inShadows holds, and row 2 offers slot 4 only while
			// reputation is below 30.
			case CharEnum.Rogue:
				if (inShadows)
				{ 
					playerAttacks[3] = 5;
				}
				else {
					playerAttacks[3] = 3;
				}
				if (reputation < 30)
				{ 
					playerAttacks[2] = 4;
				}
				else {
					playerAttacks[2] = 2;
				}
				break;
			// Champion: only row 1 has an alternative, driven by the reputation damage of the last
			// hit taken.
			case CharEnum.Champion:
				if (lastRepAttack > 10)
				{ 
					playerAttacks[1] = 4;
				}
				else {
					playerAttacks[1] = 1;
				}
				break;
			}
			// A cursor move is accepted at most once per 0.2 s, so holding the stick steps about
			// five rows a second. Up decrements with 0 wrapping to 3; down increments with 3
			// wrapping to 0.
			if (levelTime > lastInputTime + 0.2f)
			{
				inputY = Input.GetAxis("Vertical");
				if (inputY > 0)
				{
					selectorNum--;
					if (selectorNum < 0)
					{
						selectorNum = 3;
					}
					lastInputTime = levelTime;
					AudioSource.PlayClipAtPoint (up, Vector3.zero, musicVolume*0.5f);
				}
				else if (inputY < 0)
				{
					selectorNum++;
					if (selectorNum > 3)
					{
						selectorNum = 0;
					}
					lastInputTime = levelTime;
					AudioSource.PlayClipAtPoint (down, Vector3.zero, musicVolume*0.5f);
				}
			}
			break;
		}

		// Steps one frame once the current frame's duration has passed. Example: typing on frame 0
		// with nextAnim = hit1. After 0.1 s currentAnim becomes hit1, drawFrame becomes 1 and
		// animTime becomes hit1Time, so the next step waits hit1Time[1]. lastAnimTime is set to
		// levelTime, not advanced by the duration, so any lateness of a frame is not made up.
		if (levelTime > lastAnimTime + animTime[drawFrame])
		{
			// The only point where a requested animation takes over, while the shared idle cell is
			// showing.
			if (drawFrame == 0)
			{
				currentAnim = nextAnim;
			}
			drawFrame ++;
			switch (currentAnim){
			default:
				break;
			// typing loops frames 0–3 and never queues anything else.
			case AnimEnum.typing:
				animTime = typingTime;
				if (drawFrame > 3)
				{
					drawFrame = 0;
				}
				break;
			// After the last frame the index returns to 0 and typing is queued. animTime is still
			// hit1Time, so the idle cell lasts hit1Time[0] before typing takes over at the next
			// step. hit2, hit3 and confused follow the same pattern with their own lengths.
			case AnimEnum.hit1:
				animTime = hit1Time;
				if (drawFrame > 4)
				{
					drawFrame = 0;
					nextAnim = AnimEnum.typing;
				}
				break;
			case AnimEnum.hit2:
				animTime = hit2Time;
				if (drawFrame > 4)
				{
					drawFrame = 0;
					nextAnim = AnimEnum.typing;
				}
				break;
			case AnimEnum.hit3:
				animTime = hit3Time;
				if (drawFrame > 9)
				{
					drawFrame = 0;
					nextAnim = AnimEnum.typing;
				}
				break;
			// death only swaps in its durations. Unlike the other cases, it neither wraps
			// drawFrame nor queues typing.
			case AnimEnum.death:
				animTime = deathTime;
				break;
			case AnimEnum.confused:
				animTime = confusedTime;
				if (drawFrame > 7)
				{
					drawFrame = 0;
					nextAnim = AnimEnum.typing;
				}
				break;

			}
			lastAnimTime = levelTime;
		}

		// Keeps the stats in the percentage range that OnGUI's bar maths assumes.
		sanity = Mathf.Clamp(sanity, 0, 100);
		reputation = Mathf.Clamp(reputation, 0, 100);
	}

	/// <summary>
	/// Spends the selected move. It charges the move's costs, records them in sanityBoost and
	/// repBoost for display, sets class-specific flags and sounds, and returns the Attack with
	/// message1 set to its opening line. It expects selectorNum in 0–3 and every row of
	/// playerAttacks to point at a filled classAttacks slot.
	/// </summary>
	public Attack DoAttack()
	{
		playerState = PlayerState.Attacking;
		// The cursor row is translated to a table slot first. A Paladin with sanity 60 on row 2
		// spends slot 4, not slot 2.
		sanityBoost = classAttacks[playerAttacks[selectorNum]].sanityCost;
		repBoost = classAttacks[playerAttacks[selectorNum]].repCost;
		// Costs are capped below the current stat so a move never drops sanity to zero by itself.
		// Example: sanity 10 with a cost of 10 or 20 is charged 9, leaving 1. When sanity is 0 the cap
		// is -1, which adds 1 instead of subtracting.
		if (sanityBoost >= sanity)
		{
			sanityBoost = sanity-1;
		}
		if (repBoost >= reputation)
		{
			repBoost = reputation-1;
		}
		// Negative costs are never capped and add to the stat: a cost of -4 at sanity 50 gives 54,
		// and Update's clamp keeps the result at 100 or below.
		sanity -= (int)sanityBoost;
		reputation -= (int)repBoost;
// The count advances before the class switch, so a caustic move below resets it to 0 in the same
// call. The milestones are reached only after 20 or more moves in a row with no caustic one.
turnsSinceCaustic ++;
if (turnsSinceCaustic == 20 || turnsSinceCaustic == 40 || turnsSinceCaustic == 60 || turnsSinceCaustic == 80 || turnsSinceCaustic == 100) {
	bardFavor = true;
}
		// Sounds and flags are keyed by table slot (the playerAttacks value), not by menu row.
		switch(playerType)
		{
		default:
			break;
		case CharEnum.Paladin:
			switch (playerAttacks[selectorNum])
			{
			default:
				break;
			case 0:
				AudioSource.PlayClipAtPoint (riposte, Vector3.zero, musicVolume);
				break;
			case 1:
				AudioSource.PlayClipAtPoint (counterattack, Vector3.zero, musicVolume);
				break;
			case 2:
				AudioSource.PlayClipAtPoint (lunge, Vector3.zero, musicVolume);
				caustic = true;
                turnsSinceCaustic = 0;
				causticLife = true;
				break;
			case 3:
				// Parry plays no sound here; its effect is the block that the next TakeAttack uses
				// up.
				blocking = true;
				break;
			case 4:
				AudioSource.PlayClipAtPoint (feint, Vector3.zero, musicVolume);
				break;
			case 5:
				AudioSource.PlayClipAtPoint (coupdegrace, Vector3.zero, musicVolume);
				break;
			}
			break;
		case CharEnum.Cleric:
			switch (playerAttacks[selectorNum])
			{
			default:
				break;
			case 0:
				AudioSource.PlayClipAtPoint (refute, Vector3.zero, musicVolume);
				break;
			case 1:
				AudioSource.PlayClipAtPoint (repudiate, Vector3.zero, musicVolume);
				break;
			case 2:
				AudioSource.PlayClipAtPoint (retort, Vector3.zero, musicVolume);
				caustic = true;
                turnsSinceCaustic = 0;
				causticLife = true;
				break;
			case 3:
				AudioSource.PlayClipAtPoint (retire, Vector3.zero, musicVolume);
				inShadows = true;
				break;
			case 4:
				AudioSource.PlayClipAtPoint (revenge, Vector3.zero, musicVolume);
				break;
			case 5:
				AudioSource.PlayClipAtPoint (thunder, Vector3.zero, musicVolume);
				break;
			}
			break;
		case CharEnum.Mage:
			// A pending charge overrides the selection. The selected move's costs were already
			// charged above; slot 6's repCost is then applied on top, and slot 6 is returned. The
			// champion sound marks a gain that lifts reputation from below 95 to 95 or more:
			// reputation 92 with a repCost of -5 reaches 97. repBoost now shows slot 6's value,
			// while sanityBoost still shows the selected move's cost.
			if (conjuring)
			{
				repBoost = classAttacks[6].repCost;
				if (repBoost < 0 && reputation < 95 && reputation - (int)repBoost >= 95)
				{
					AudioSource.PlayClipAtPoint (champion, Vector3.zero, musicVolume);
				}
				reputation -= (int)repBoost;
				AudioSource.PlayClipAtPoint (critical, Vector3.zero, musicVolume);
				conjuring = false;
				// The conjured move uses its single attacking text rather than the list.
				message1 = classAttacks[6].attacking;
				return classAttacks[6];
			}
			switch (playerAttacks[selectorNum])
			{
			default:
				break;
			case 0:
				AudioSource.PlayClipAtPoint (freeze, Vector3.zero, musicVolume);
				break;
			case 1:
				AudioSource.PlayClipAtPoint (lightning, Vector3.zero, musicVolume);
				break;
			case 2:
				AudioSource.PlayClipAtPoint (fireball, Vector3.zero, musicVolume);
				caustic = true;
				turnsSinceCaustic = 0;
				causticLife = true;
				break;
			// Only the charge sound plays now. The payoff comes from the conjuring check at the
			// top of the next Mage DoAttack.
			case 3:
				conjuring = true;
				AudioSource.PlayClipAtPoint (charge, Vector3.zero, musicVolume);
				break;
			case 4:
				AudioSource.PlayClipAtPoint (summon, Vector3.zero, musicVolume);
				break;
			case 5:
				AudioSource.PlayClipAtPoint (entrap, Vector3.zero, musicVolume);
				break;
			}
			break;
		case CharEnum.Rogue:
			// Every Rogue move leaves the shadows first, and only slot 3 re-enters them. Update
			// therefore offers slot 5 on row 3 only until the next Rogue attack.
			inShadows = false;
			switch (playerAttacks[selectorNum])
			{
			default:
				break;
			case 0:
				AudioSource.PlayClipAtPoint (crossbow, Vector3.zero, musicVolume);
				break;
			case 1:
				AudioSource.PlayClipAtPoint (knives, Vector3.zero, musicVolume);
				caustic = true;
				turnsSinceCaustic = 0;
				causticLife = true;
				break;
			case 2:
				AudioSource.PlayClipAtPoint (poison, Vector3.zero, musicVolume);
				caustic = true;
				turnsSinceCaustic = 0;
				causticLife = true;
				break;
			case 3:
				AudioSource.PlayClipAtPoint (vanish, Vector3.zero, musicVolume);
				inShadows = true;
				break;
			case 4:
				AudioSource.PlayClipAtPoint (smokebomb, Vector3.zero, musicVolume);
				break;
			case 5:
				AudioSource.PlayClipAtPoint (backstab, Vector3.zero, musicVolume);
				break;
			}
			break;
		}
		// Picks a random line when the list has entries; Random.Range with int bounds excludes the
		// upper bound, so every index can come up. An empty list falls back to the single string.
		if (classAttacks[playerAttacks[selectorNum]].attackingList.Count >= 1){
			message1 = classAttacks[playerAttacks[selectorNum]].attackingList[Random.Range (0,classAttacks[playerAttacks[selectorNum]].attackingList.Count)];
		}
		else {
			message1 = classAttacks[playerAttacks[selectorNum]].attacking;
		}
		return classAttacks[playerAttacks[selectorNum]];
	}

	/// <summary>
	/// Resolves an incoming attack. It rolls to hit, scales damage by the opponent's reputation and
	/// applies artifact or parry reductions. It may trigger the rescue in place of damage, then
	/// sets the message, animation and sound. opponentSanity shifts the hit chance and opponentRep
	/// scales damage. The musicVolume parameter hides the field of the same name inside this
	/// method.
	/// </summary>
	public void TakeAttack(Attack thisAttack, int opponentSanity, int opponentRep, float musicVolume)
	{
		visible = true;
		playerState = PlayerState.Receiving;
		// Each point of opponent sanity above 50 lowers the roll by 0.002 and so raises the hit
		// chance. With toHit 0.6, opponent sanity 100 hits when Random.value < 0.7; opponent
		// sanity 0 hits only when it is < 0.5.
		hitRoll = Random.value - (opponentSanity-50)*0.002f;
		if (hitRoll < thisAttack.toHit)
		{
			//present attack
			if (sanityDamage < 0)
			{
				sanityBoost = sanityDamage; //this way sanity isn't reported by hits and misses
			}
			
			if (repDamage < 0)
			{
				repBoost = repDamage; //this way rep isn't reported by hits and misses
			}
			// Values above 100 mean a share of the current stat: 150 takes 50%. Otherwise damage
			// grows 0.4% per point of opponent reputation above 50 and is capped at the stat, so
			// repDmg 10 against opponent reputation 75 gives 11. This copy is kept even when the
			// block absorbs the hit, for Update's Champion menu rule.
			if (thisAttack.repDmg > 100) {
				lastRepAttack = (thisAttack.repDmg-100)*0.01f*reputation;
			}
			else {
				lastRepAttack = Mathf.Min(thisAttack.repDmg*(1f+(opponentRep-50)*0.004f), reputation);
			}
			if (!blocking)
			{
				// Same two formulas for sanity. Opponent reputation, not opponent sanity, scales
				// this damage too.
				if (thisAttack.sanityDmg > 100)
				{
					sanityDamage = (thisAttack.sanityDmg-100)*0.01f*sanity;
				}
				else {
					sanityDamage = Mathf.Min(thisAttack.sanityDmg*(1f+(opponentRep-50)*0.004f), sanity);
				}
				if (thisAttack.repDmg > 100)
				{
					repDamage = (thisAttack.repDmg-100)*0.01f*reputation;
				}
				else {
					repDamage = Mathf.Min(thisAttack.repDmg*(1f+(opponentRep-50)*0.004f), reputation);
				}
				// The artifact soaks 2 + artifactBonus from sanity damage if any is pending,
				// otherwise from reputation damage, never from both, and never below 0. With bonus
				// 1, 6 sanity damage becomes 3 and reputation damage stays whole.
				if (!artifactName.Equals(string.Empty))
				{
					if (sanityDamage > 0)
					{
						Debug.Log("sanityDamage before "+sanityDamage);
						sanityDamage = Mathf.Max(0,sanityDamage-2-artifactBonus);
						if (artifactBonus > 0)
						{
							message2 = "Your "+artifactName+" +"+artifactBonus+" blocks "+(2+artifactBonus)+" damage.";
						}
						else
						{
							message2 = "Your "+artifactName+" blocks "+(2+artifactBonus)+" damage.";
						}
					}
					else if (repDamage > 0)
					{
						Debug.Log("repDamage before "+repDamage);
						repDamage = Mathf.Max(0,repDamage-2-artifactBonus);
						if (artifactBonus > 0)
						{
							message2 = "Your "+artifactName+" +"+artifactBonus+" blocks "+(2+artifactBonus)+" damage.";
						}
						else
						{
							message2 = "Your "+artifactName+" blocks "+(2+artifactBonus)+" damage.";
						}
					}
				}
				// Rescue check when the hit would empty either stat. The chance is 0.15 plus
				// damaged × 0.00002, with that extra capped at 0.2: damaged 5000 gives 0.25, and
				// 10000 or more gives the maximum 0.35. On success nothing is subtracted and
				// message1 is not set; necro and dying carry the outcome.
				if ((sanityDamage >= sanity || repDamage >= reputation)
				    && Random.value <= 0.15f + Mathf.Min(damaged*0.00002f,0.2f))
				{
					// Two nested coin flips pick one of four lines, each with a one-in-four
					// chance.
					if (Random.value < 0.5f)
					{
						if (Random.value < 0.5f)
						{
							necromessage = "A Social Justice Necromancer raises a skeleton army. You've been resurrected!";
						}
						else {
							necromessage = "A Social Justice Necromancer resurrects you back into the spotlight!";
						}
					}
					else {
						if (Random.value < 0.5f)
						{
							necromessage = "A Social Justice Necromancer makes you relevant once more!";
						}
						else {
							necromessage = "A Social Justice Necromancer summons you back into the conflict!";
						}
					}
					necro = true;
					dying = true;
				}
				else {
					// The int casts truncate: a computed 11.6 removes 11.
					sanity -= (int)sanityDamage;
					reputation -= (int)repDamage;

					if (thisAttack.onHitList.Count >= 1){

						message1 = thisAttack.onHitList[Random.Range (0,thisAttack.onHitList.Count)].ToString();
					}
					else {
						message1 = thisAttack.onHit;
					}
					// Animation and sound depend on the attack's numbers. Share-based reputation
					// attacks get hit2 and laughter, attacks heavier on sanity get hit1, and other
					// reputation attacks get hit2. The hit sound is skipped once either stat has
					// reached 0.
					if (thisAttack.repDmg > 100)
					{
						nextAnim = AnimEnum.hit2;
						AudioSource.PlayClipAtPoint (laughter, Vector3.zero, musicVolume);
					}
					else if (thisAttack.sanityDmg > thisAttack.repDmg){
						nextAnim = AnimEnum.hit1;
						if (thisAttack.sanityDmg > 0 && sanity > 0 && reputation > 0)
						{
							AudioSource.PlayClipAtPoint (playerHit, Vector3.zero, musicVolume);
						}
					}
					else if (thisAttack.repDmg > 0){
						nextAnim = AnimEnum.hit2;
						if (sanity > 0 && reputation > 0)
						{
							AudioSource.PlayClipAtPoint (playerHit, Vector3.zero, musicVolume);
						}
					}
					// With either stat below 25, a damaging attack has a 10% chance to replace
					// that choice with the longer hit3 and its own sound.
					if (sanity < 25 || reputation < 25)
					{
						if ((thisAttack.repDmg > 0 || thisAttack.sanityDmg > 0) && Random.value < 0.1f){
							nextAnim = AnimEnum.hit3;
							if (sanity > 0 && reputation > 0)
							{
								AudioSource.PlayClipAtPoint (playerHit2, Vector3.zero, musicVolume);
							}
						}
					}
					// message2 is the artifact note. When no artifact applied it is empty, and the
					// text simply ends with two line breaks.
					message1 = message1 + "\n\n" + message2;
					message2 = string.Empty;
				}
			}
			else {
				// The block is used up whatever the attack does. A pure sanity attack is cancelled
				// and refunds 5 sanity, which OnGUI shows as +5 through sanityBoost. An attack
				// with reputation damage still lands on reputation, while its sanity part is
				// ignored.
				blocking = false;
				if (thisAttack.repDmg == 0 && thisAttack.sanityDmg > 0)
				{
					AudioSource.PlayClipAtPoint (parry, Vector3.zero, musicVolume);
					message1 = "Fortunately, you didn't have to hear any of it.";
					sanity += 5;
					sanityBoost = -5;
				}
				else {
					if (thisAttack.repDmg > 0)
					{
						nextAnim = AnimEnum.hit2;
						if (thisAttack.repDmg > 100)
						{
							repDamage = (thisAttack.repDmg-100)*0.01f*reputation;
							message1 = thisAttack.onHit;
							AudioSource.PlayClipAtPoint (laughter, Vector3.zero, musicVolume);
						}
						else if (reputation > 0)
						{
							repDamage = Mathf.Min(thisAttack.repDmg*(1f+(opponentRep-50)*0.004f), reputation);
							message1 = "Someone's spreading rumors behind your back.";
							AudioSource.PlayClipAtPoint (playerHit, Vector3.zero, musicVolume);
						}
						reputation -= (int)repDamage;
					}
					else if (thisAttack.onHitList.Count >= 1){
						message1 = thisAttack.onHitList[Random.Range (0,thisAttack.onHitList.Count)];
					}
					else {
						message1 = thisAttack.onHit;
					}
					message1 = message1 + "\n\n" + message2;
					message2 = string.Empty;
				}
			}
		}
		else {
			// Every sixth miss, up to the thirtieth, sets rangerFavor.
			++misses;
			if (misses == 6 || misses == 12 || misses == 18 || misses == 24 || misses == 30)
			{
				rangerFavor = true;
			}
			if (!blocking)
			{
				if (thisAttack.onMissList.Count >= 1){
					message1 = thisAttack.onMissList[Random.Range (0,thisAttack.onMissList.Count)];
				}
				else {
					message1 = thisAttack.onMiss;
				}
			}
			else {
				// A blocked miss still gives the +5 refund for attacks with sanity damage. For
				// other attacks the block stays set for the next one.
				if (thisAttack.sanityDmg > 0)
				{
					AudioSource.PlayClipAtPoint (parry, Vector3.zero, musicVolume);
					blocking = false;
					message1 = "Fortunately, you didn't have to hear any of it.";
					sanity += 5;
					sanityBoost = -5;
				}
			}
		}
		// Checked after both hit and miss paths, so an attack with this onHit text queues the
		// confused animation even when it missed or was blocked.
		if (thisAttack.onHit == "You are Confused.")
		{
			nextAnim = AnimEnum.confused;
		}
	}

	/// <summary>
	/// Draws the header, both stat bars with overlays and numbers, the character frame and the
	/// message panel. Everything sits inside an outer group that offsetX and offsetY move. Sizes
	/// are mostly fractions of the screen, so the layout scales with resolution, with fixed pixel
	/// offsets for fine placement.
	/// </summary>
	void OnGUI(){
		GUI.skin = messageSkin;
		
		// Everything below is positioned relative to this group and clipped to half the screen's
		// width.
		GUI.BeginGroup(new Rect(30-offsetX,20+offsetY,Screen.width/2,Screen.height));
		
		GUI.DrawTexture(new Rect(20,0,Screen.width*0.4f,Screen.height/10), headerBox);
		GUI.Label(new Rect(Screen.width*0.04f,Screen.height*0.007f,Screen.width*0.4f,Screen.height/10), playerName, headerLeft);
		GUI.Label(new Rect(Screen.width*0.08f,Screen.height/17,Screen.width*0.4f,Screen.height/10), "the Social Justice "+playerType.ToString());
		GUI.DrawTexture(new Rect(25,Screen.height/16,Screen.height/14,Screen.height/14),face);
		if (defeated > 0)
		{
			GUI.Label(new Rect(Screen.width*0.4f-100,Screen.height/17,100,58), "Level "+defeated.ToString(), centerstyle);
		}
		// Numbers above the bars, sanity on the left and reputation on the right. In Receiving,
		// damage shows in red as a negative and gains as +N. In Attacking, move costs show in red
		// and gains as +N.
		switch (playerState){
		default:
			break;
		case PlayerState.Receiving:
			if (sanityDamage > 0)
			{
				GUI.Label(new Rect(1,Screen.height*0.11f+Screen.height*2/5-Screen.width*0.16f-15,50,30), (-(int)sanityDamage).ToString(), redstyle);
			}
			if (repDamage > 0)
			{
				GUI.Label(new Rect(Screen.width*0.04f*0.66f+1,Screen.height*0.11f+Screen.height*2/5-Screen.width*0.16f-15,50,30), (-(int)repDamage).ToString(), redstyle);
			}
			if (sanityBoost < 0)
			{
				GUI.Label(new Rect(1,Screen.height*0.11f+Screen.height*2/5-Screen.width*0.16f-15,50,30), "+"+(-(int)sanityBoost).ToString(), bluestyle);
			}
			if (repBoost < 0)
			{
				GUI.Label(new Rect(Screen.width*0.04f*0.66f+1,Screen.height*0.11f+Screen.height*2/5-Screen.width*0.16f-15,50,30), "+"+(-(int)repBoost).ToString(), goldstyle);
			}
			break;
		case PlayerState.Attacking:
			if (sanityBoost > 0)
			{
				GUI.Label(new Rect(1,Screen.height*0.11f+Screen.height*2/5-Screen.width*0.16f-15,50,30), (-(int)sanityBoost).ToString(), redstyle);
			}
			if (repBoost > 0)
			{
				GUI.Label(new Rect(Screen.width*0.04f*0.66f+1,Screen.height*0.11f+Screen.height*2/5-Screen.width*0.16f-15,50,30), (-(int)repBoost).ToString(), redstyle);
			}
			if (sanityBoost < 0)
			{
				GUI.Label(new Rect(1,Screen.height*0.11f+Screen.height*2/5-Screen.width*0.16f-15,50,30), "+"+(-(int)sanityBoost).ToString(), bluestyle);
			}
			if (repBoost < 0)
			{
				GUI.Label(new Rect(Screen.width*0.04f*0.66f+1,Screen.height*0.11f+Screen.height*2/5-Screen.width*0.16f-15,50,30), "+"+(-(int)repBoost).ToString(), goldstyle);
			}
			break;
		}
		// Bar group, 0.04 × 0.16 of screen width. A rect with negative height extends upward from
		// its y, so each fill starts at the bottom edge and rises by the stat's percentage. On a
		// screen 1000 wide the bar is 160 tall, and sanity 50 fills 80.
		GUI.BeginGroup(new Rect(20,Screen.height*0.11f+Screen.height*2/5-Screen.width*0.16f,Screen.width*0.04f,Screen.width*0.16f));
		GUI.DrawTexture(new Rect(0,Screen.width*0.16f,Screen.width*0.04f*0.375f,-Screen.width*0.16f*sanity*0.01f), bpixel);
		GUI.DrawTexture(new Rect(Screen.width*0.04f*0.66f,Screen.width*0.16f,Screen.width*0.04f*0.375f,-Screen.width*0.16f*reputation*0.01f), gpixel);
		// Trails start at the top of the current fill and extend upward, showing what was just
		// lost above what remains. A negative boost trail gets a positive height and is drawn
		// downward into the fill in the lighter colour, marking what was just gained.
		if (!necro){
			GUI.DrawTexture(new Rect(0,Screen.width*0.16f*(1-sanity*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*sanityDamageLast*0.01f), rpixel);
			GUI.DrawTexture(new Rect(Screen.width*0.04f*0.66f,Screen.width*0.16f*(1-reputation*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*repDamageLast*0.01f), rpixel);
			if (sanityBoostLast > 0)
			{
				GUI.DrawTexture(new Rect(0,Screen.width*0.16f*(1-sanity*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*sanityBoostLast*0.01f), rpixel);
			}
			else {
				GUI.DrawTexture(new Rect(0,Screen.width*0.16f*(1-sanity*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*sanityBoostLast*0.01f), b2pixel);
			}
			if (repBoostLast > 0)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.04f*0.66f,Screen.width*0.16f*(1-reputation*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*repBoostLast*0.01f), rpixel);
			}
			else {
				GUI.DrawTexture(new Rect(Screen.width*0.04f*0.66f,Screen.width*0.16f*(1-reputation*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*repBoostLast*0.01f), g2pixel);
			}
		}
		// Live overlays for the current turn, drawn over the trails with the same geometry. With
		// necro set the stat was never reduced, so the damage is drawn downward inside the fill,
		// limited to the stat, instead of above it.
		switch (playerState){
		default:
			break;
		case PlayerState.Receiving:
			if (sanityBoost > 0)
			{
				GUI.DrawTexture(new Rect(0,Screen.width*0.16f*(1-sanity*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*sanityBoost*0.01f), rpixel);
			}
			else {
				GUI.DrawTexture(new Rect(0,Screen.width*0.16f*(1-sanity*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*sanityBoost*0.01f), b2pixel);
			}
			if (repBoost > 0)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.04f*0.66f,Screen.width*0.16f*(1-reputation*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*repBoost*0.01f), rpixel);
			}
			else {
				GUI.DrawTexture(new Rect(Screen.width*0.04f*0.66f,Screen.width*0.16f*(1-reputation*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*repBoost*0.01f), g2pixel);
			}
			if (necro)
			{
				GUI.DrawTexture(new Rect(0,Screen.width*0.16f*(1-sanity*0.01f),Screen.width*0.04f*0.375f, Screen.width*0.16f*Mathf.Min(sanityDamage,sanity)*0.01f), rpixel);
			}
			else {
				GUI.DrawTexture(new Rect(0,Screen.width*0.16f*(1-sanity*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*sanityDamage*0.01f), rpixel);
			}
			if (necro)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.04f*0.66f,Screen.width*0.16f*(1-reputation*0.01f),Screen.width*0.04f*0.375f, Screen.width*0.16f*Mathf.Min(repDamage,reputation)*0.01f), rpixel);
			}
			else {
				GUI.DrawTexture(new Rect(Screen.width*0.04f*0.66f,Screen.width*0.16f*(1-reputation*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*repDamage*0.01f), rpixel);
			}
			break;
		case PlayerState.Attacking:
			if (sanityBoost > 0)
			{
				GUI.DrawTexture(new Rect(0,Screen.width*0.16f*(1-sanity*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*sanityBoost*0.01f), rpixel);
			}
			else {
				GUI.DrawTexture(new Rect(0,Screen.width*0.16f*(1-sanity*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*sanityBoost*0.01f), b2pixel);
			}
			if (repBoost > 0)
			{
				GUI.DrawTexture(new Rect(Screen.width*0.04f*0.66f,Screen.width*0.16f*(1-reputation*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*repBoost*0.01f), rpixel);
			}
			else {
				GUI.DrawTexture(new Rect(Screen.width*0.04f*0.66f,Screen.width*0.16f*(1-reputation*0.01f),Screen.width*0.04f*0.375f, -Screen.width*0.16f*repBoost*0.01f), g2pixel);
			}
			break;
		}
		// Drawn last so the frame sits over every fill.
		GUI.DrawTexture(new Rect(0,0,Screen.width*0.04f,Screen.width*0.16f), indicatorBox);
		GUI.EndGroup();

		// drawFrame indexes the array that belongs to currentAnim, so it has to stay within that
		// array's length.
		switch (currentAnim){
		default:
			break;
		case AnimEnum.typing:
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width*0.09f,Screen.height*0.12f,Screen.height/2,Screen.height*2/5), character, typing[drawFrame]);
			break;
		case AnimEnum.hit1:
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width*0.09f,Screen.height*0.12f,Screen.height/2,Screen.height*2/5), character, hit1[drawFrame]);
			break;
		case AnimEnum.hit2:
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width*0.09f,Screen.height*0.12f,Screen.height/2,Screen.height*2/5), character, hit2[drawFrame]);
			break;
		case AnimEnum.hit3:
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width*0.09f,Screen.height*0.12f,Screen.height/2,Screen.height*2/5), character, hit3[drawFrame]);
			break;
		case AnimEnum.death:
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width*0.09f,Screen.height*0.12f,Screen.height/2,Screen.height*2/5), character, death[drawFrame]);
			break;
		case AnimEnum.confused:
			GUI.DrawTextureWithTexCoords(new Rect(Screen.width*0.09f,Screen.height*0.12f,Screen.height/2,Screen.height*2/5), character, confused[drawFrame]);
			// During confused frame 4, held for 1.8 s, three question marks switch between two
			// layouts every 0.25 s of levelTime.
			if (drawFrame == 4){
				if (levelTime%0.5f < 0.25f)
				{
					GUI.Label(new Rect(Screen.width*0.1f+82,Screen.height*0.12f-26,35,35), "?", headerLeft);
					GUI.Label(new Rect(Screen.width*0.1f+103,Screen.height*0.12f- 9,35,35), "?", headerLeft);
					GUI.Label(new Rect(Screen.width*0.1f+ 11,Screen.height*0.12f+ 4,35,35), "?", headerLeft);
				}
				else {
					GUI.Label(new Rect(Screen.width*0.1f+32,Screen.height*0.12f-29,35,35), "?", headerLeft);
					GUI.Label(new Rect(Screen.width*0.1f+21,Screen.height*0.12f-12,35,35), "?", headerLeft);
					GUI.Label(new Rect(Screen.width*0.1f+93,Screen.height*0.12f+ 6,35,35), "?", headerLeft);
				}
			}
			break;
		}

		GUI.DrawTexture(new Rect(0,Screen.height*0.52f,Screen.width*0.45f,Screen.height*0.45f), messageBox);
		GUI.BeginGroup(new Rect(Screen.width*0.005f,Screen.height*0.51f,Screen.width*0.45f,Screen.height*0.45f));
		// Panel content depends on playerState; the default case draws nothing.
		switch (playerState){
		default:
			break;
		case PlayerState.Waiting:
			// Lists the four rows through playerAttacks, 0.047 of screen width apart, and shows
			// the selected row's description beneath it.
			for(int i = 0; i < 4; i++)
			{
				GUI.Label(new Rect(50,Screen.width*0.04f+Screen.width*0.047f*i,Screen.width*0.38f,144), classAttacks[playerAttacks[i]].name);
			}
			if (selectorNum == 0)
			{
				GUI.Label(new Rect(90,Screen.width*0.04f+24,Screen.width*0.38f,30), classAttacks[playerAttacks[0]].description, descstyle);
			}
			else if (selectorNum == 1)
			{
				// Some class and slot combinations shift the description right or down; these
				// checks affect only layout.
				if (playerType == CharEnum.Mage && playerAttacks[1] == 5)
				{
					GUI.Label(new Rect(140,Screen.width*0.04f+Screen.width*0.047f+32,Screen.width*0.38f,30), classAttacks[playerAttacks[1]].description, descstyle);
				}
				else {
					GUI.Label(new Rect(90,Screen.width*0.04f+Screen.width*0.047f+24,Screen.width*0.38f,30), classAttacks[playerAttacks[1]].description, descstyle);
				}
			}
			else if (selectorNum == 2)
			{
				if (playerType == CharEnum.Rogue && playerAttacks[2] == 4)
				{
					GUI.Label(new Rect(132,Screen.width*0.04f+Screen.width*0.047f*2+32,Screen.width*0.38f,30), classAttacks[playerAttacks[2]].description, descstyle);
				}
				else {
					GUI.Label(new Rect(90,Screen.width*0.04f+Screen.width*0.047f*2+24,Screen.width*0.38f,30), classAttacks[playerAttacks[2]].description, descstyle);
				}
			}
			else if (selectorNum == 3)
			{
				if (playerType == CharEnum.Cleric || playerType == CharEnum.Mage)
				{
					GUI.Label(new Rect(130,Screen.width*0.04f+Screen.width*0.047f*3+42,Screen.width*0.38f,30), classAttacks[playerAttacks[3]].description, descstyle);
				}
				else {
					GUI.Label(new Rect(90,Screen.width*0.04f+Screen.width*0.047f*3+24,Screen.width*0.38f,30), classAttacks[playerAttacks[3]].description, descstyle);
				}
			}
			// The cursor icon lines up with the selected row using the same row spacing as the
			// list.
			GUI.DrawTexture(new Rect(30,Screen.width*0.04f+4+selectorNum*Screen.width*0.047f,16,16), selector);
			break;
		case PlayerState.Attacking:
			// Shows the move's message with the cursor icon at the panel's lower right.
			if (visible)
			{
				GUI.Label(new Rect(Screen.width*0.042f,Screen.height*0.12f,Screen.width*0.38f,144), message1);
				GUI.DrawTexture(new Rect(Screen.width*0.41f,Screen.height*0.36f,16,16), selector);
			}
			break;
		case PlayerState.Receiving:
			if (visible)
			{
				GUI.Label(new Rect(Screen.width*0.042f,Screen.height*0.12f,Screen.width*0.38f,144), message1);
			}
			break;
		// Question plus four answers 0.06 of screen height apart, with the cursor placed by
		// selectorNum.
		case PlayerState.Druid:
			GUI.Label(new Rect(40,Screen.height*0.08f,Screen.width*0.38f,144), question);
			for(int i = 0; i < 4; i++)
			{
				GUI.Label(new Rect(50,Screen.height*0.15f+Screen.height*0.06f*i,Screen.width*0.38f,144), answers[i]);
			}
			GUI.DrawTexture(new Rect(30,Screen.height*0.15f+4+selectorNum*Screen.height*0.06f,16,16), selector);
			break;
		}
		// Closes the panel group, then the outer group opened at the top; the bar group was closed
		// earlier.
		GUI.EndGroup();
		GUI.EndGroup();
	}

	/// <summary>
	/// Returns to Waiting, so Update resumes row swaps and input and OnGUI shows the attack list
	/// again. Flags such as blocking and conjuring carry over.
	/// </summary>
	public void endTurn(){
		playerState = PlayerState.Waiting;
	}

	/// <summary>
	/// Rebuilds classAttacks for the current playerType and resets the menu rows to slots 0–3. Each
	/// entry is a new Attack built from a name, numeric tuning values, line lists or single lines
	/// and, mostly, a description. The Attack constructor decides which field each argument fills.
	/// Cleric text concatenates subName at this moment.
	/// </summary>
	public void InitializeAttacks()
	{
		switch(playerType){
							default:
								break;
		// Paladin slots 4 and 5 reach the menu only through Update's swaps of rows 2 and 1.
		case CharEnum.Paladin: //Paladin
							classAttacks[0] = new Attack ("Riposte - Reply with a counterexample",20,0,0.6f,0,0,new List<string>
							{
				"You expertly dismember the claims with your logic.",
									"You deftly outmaneuver the troll's position.",
									"You strategically maneuver into a stronger position.",
				"You swiftly strike down the troll's premise with a well-reasoned example.",
									"You masterfully trace a design of logic upon the troll.",
									"With ease you fly through the motions of refuting that same old argument.",
									"A well-practiced exercise by now.",
									"You quickly list a dozen disproving facts.",
									"You prepare to cross sabres with the troll yet again."
							},new List<string>
							{
								"The troll struggles to justify the premise.",
								"Your wit is positively disarming.",
								"The troll's argument is foiled.",
								"You retake the high ground!",
								"Within seconds you've cut their premise to pieces."
							},new List<string>
							{
								"Your logic has no effect!",
								"The troll executes a flawless counter-riposte of denial.",
								"Your logic has no effect!",
								"All that fancy footwork for nothing.",
								"The troll brute forces through your reason.",
								"The troll swats aside your logic.",
								"The troll learns nothing!",
								"The troll doesn't even notice!"
							},"Sometimes logic can be very frustrating.");
							classAttacks[1] = new Attack ("Counterattack - Rebroadcast to your followers",10,10,0.75f,0,0,new List<string>
							{
								"You redirect the insanity to your followers.",
								"You turn aside the blade and call upon your comrades.",
								"You lean into the troll's attack.",
								"You redirect the force of the troll's lunge.",
							    "You turn the troll's momentum into the crowd.",
								"You sidestep and let the troll stumble into the crowd.",
								"The troll has essentially done all the work for you.",
								"No need to waste any of your own character limit."
							},new List<string>
							{
								"The masses descend on the unprepared troll.",
								"The troll's attack rebounds, hitting itself.",
								"Your counter strikes first!",
					"The troll has overstepped.",
					"The troll falls into the mud.",
					"The troll tumbles headfirst into an unwelcoming crowd.",
					"You unmask the troll for all to see.",
					"The troll's words carry it into dangerous territory."
							},new List<string>
							{
								"The troll relishes the opportunity to reach a new audience.",
								"Next time use more 'counter' and less 'attack'.",
								"The troll parries each of their attacks in turn.",
								"The troll remains oblivious to the intent.",
								"The troll draws renewed strength from the attention.",
								"The troll only hardens its resolve."
							},"Likely to diminish their patience and social standing.");
							classAttacks[2] = new Attack ("Lunge - Mention a list of troll's character flaws",0,20,0.85f,0,4,new List<string>
							{
								"You list a surprising number of flaws with only 140 characters.",
								"You let loose a heavy barrage of critical observations.",
								"You hurl a weighty analysis of their character.",
								"You dive headfirst into the fight without a care.",
								"You seize an opportunity for a headbutt.",
								"All's fair in war, right?",
								"You cross blades with the troll, close and personal.",
								"You launch a heavy assault against the troll rather than its argument.",
								"You unleash a scathingly brutal description."
							},new List<string>
							{
								"The troll is conspicuously silent.",
								"The troll is staggered.",
								"The troll is conspicuously silent.",
								"The troll withdraws a few steps.",
					"While the troll remains unfazed, its allies retreat a few paces.",
					"The troll gloats, not realizing its supporters have vanished.",
				"The troll is stunned.",
					"The troll seems wounded by your words."
							},new List<string>
							{
								"The troll is only encouraged by your insults.",
								"When the dust settles, you're the only one who's been wounded.",
								"You get the impression none of this is news to the troll.",
								"It seems the troll doesn't care.",
								"The troll embraces its dark side.",
								"You catch sight of a fearsome grin.",
								"The fight escalates to new heights.",
								"You face a considerable backlash for your words.",
								"You may have taken a step too far.",
								"Your momentum carries you past your mark."
							},"Highly likely to ruin their reputation at the expense of your own.");
							classAttacks[3] = new Attack ("Parry - Block troll",0,0,1,0,-1,new List<string>
							{
								"No need to dignify with a response.",
								"For a blissful moment, you're untouchable.",
								"You maneuver into position for your next attack.",
				"You retake the high ground."
							},new List<string>
							{
								"The troll probably keeps talking but there's no way to know.",
								"You can only imagine what the troll is saying, but who'd want to?",
								"[silence]",
								"The troll probably says something witty here, but who knows.",
								"The troll uses its best comeback but you'll never hear it."
							},new List<string>
							{
								"The troll probably keeps talking but there's no way to know."
							},"Protects your sanity, plus a small bonus too.");
							classAttacks[4] = new Attack ("Feint - Sub-mention",15,10,0.85f,0,3,new List<string>
							{
								"You subtly and succinctly disarm your opponent.",
								"With the briefest contact, you disarm your opponent.",
								"With the lightest touch, you dissect your opponent's flaws.",
								"Without even a mention, you pick apart the troll's defenses.",
								"You don't need to name names to make the point."
							},new List<string>
							{
								"Everybody knows what you really mean. The troll's offensive crumbles.",
								"The troll skewers itself in indignation.",
					"The troll's attack flies out of hand.",
								"The troll sees it as an attack and rushes to fight on yet another battlefield."
							},new List<string>
							{
								"Sometimes there's such a thing as too subtle.",
								"It sails right over their heads.",
								"Your jab is so gentle that nobody even notices.",
								"The troll doesn't fall for it."
							},"A masterful technique but some will think less of you.");
							classAttacks[5] = new Attack ("#CoupDeGrace - Condense the issue into a hashtag",10,14,0.7f,0,0,new List<string>
							{
								"With poise and wit, you craft the perfect hashtag to end the battle.",
								"Who knew it only took a few characters to represent your ideals?",
								"You engineer a surprisingly concise representation of your beliefs.",
								"You raise a new battle standard to rally your cause for the final battle.",
							    "You design the ultimate slogan to end the fight."
							},new List<string>
							{
								"The hashtag is trending, catapulting the issue into public awareness.",
								"The troops rally to your banner, charging into battle.",
								"You draw new strength in numbers, reinvigorating your combat prowess.",
							    "The message is trending toward certain victory!",
							    "The commoners unite under your battle standard. Charge!"
							},new List<string>
							{
								"Nobody quite understands the message but they're sure to figure it out eventually.",
								"It's bound to catch on eventually.",
								"Maybe you should have used a few more characters.",
								"You're starting to rethink this strategy.",
								"The opposition swiftly co-opts your banner.",
							    "Your best attempt is met with nothing more than mockery."
							},"A powerful force when it finds the right audience.");
							break;
						// Cleric slots 4 and 5 reach the menu only through Update's swaps of rows
						// 2 and 3.
						case CharEnum.Cleric: //Cleric
							classAttacks[0] = new Attack ("Refute with factual evidence",20,0,0.6f,0,0,new List<string>
							{
								"You educate the misguided masses.",
								"You lecture the confused public.",
								"You inform the crowd of the ways in which they are wrong.",
								"You tutor the diffident masses in the facts of the matter.",
								"You apply everything you've learned from r/"+subName+" toward disproving the troll's claims.",
								"You channel the radiant wisdoms of r/"+subName+" into the debate."
							},new List<string>
							{
								"The troll's conviction falters as a few wayward souls admit their error and commit to change.",
								"The troll's will buckles as their party members commit to reform.",
								"The substance of wisdom surrounds and overcomes them.",
								"The troll is unable to deny the truth of your words, but only this once.",
								"The troll abjures its wicked ways, if but for a moment.",
								"The troll abnegates its heinous behaviors, if but for a moment."
							},new List<string>
							{
								"The troll remains impervious to reason and logic.",
								"The troll steadfastly denies your claims.",
								"The troll disavows these truths.",
								"The troll rebuffs your wisdom.",
								"The troll condemns others but claims to have no complicity.",
								"The troll condemns the actions of others but refuses to commit to change."
							},"Sometimes facts can be very frustrating.");
							classAttacks[1] = new Attack ("Repudiate with sarcastic agreement",12,10,0.75f,0,2,new List<string>
							{
								"If we assume the troll is right, then everything else about the world becomes contradictions.",
								"You hypothesize a world where the troll's beliefs are truth. It is madness and contradiction.",
								"You assume the troll's point of view is truth and discover the limits of causality.",
								"You present the full nature of the troll's premise, if only to discover its shortcomings.",
								"With r/"+subName+"'s characteristic flair, you present the lunacy of a world where the troll is right."
							},new List<string>
							{
								"The troll seems frustrated by paradoxes.",
								"The troll hits itself in contradiction.",
								"The troll spurns your words but cannot deny its own confusion.",
								"The troll flees with a contemptuous glare.",
								"The troll struggles to explain these gaps in causality.",
								"The troll is flustered."
							},new List<string>
							{
								"The troll just thinks you're in complete agreement!",
								"The troll dismisses your claims while despising you all the more.",
								"The troll flouts these inaccuracies with flair.",
								"The troll refuses to address the inconsistencies and the conversation shambles ever onward.",
								"The troll dismisses these breaks with reality as fabrications.",
								"The troll takes offense with you over the portrayal of its beliefs."
							},"Likely to reduce their resolve and reputation at a cost.");
							classAttacks[2] = new Attack ("Retort with scathing insight",5,17,0.85f,0,6,new List<string>
							{
								"You don't mean to be cruel but your patience has limits.",
								"For just a moment, you set aside your carefully cultivated patience and understanding.",
								"With the full force of r/"+subName+" you unleash a critical examination of the depths of the troll's behavior.",
								"With the full might of r/"+subName+" behind you, you charge into the depths of the battle."
							},new List<string>
							{
								"The troll's supporters flee as their idol is revealed in a new light.",
								"The troll's support network crumbles under the harsh light of your examination.",
								"The troll's position fails to withstand such intense scrutiny.",
								"The troll's wrongdoings are revealed by your intense illumination."
							},new List<string>
							{
								"The troll embraces its odious qualities and redoubles efforts.",
								"The troll's own review of the evidence concludes that it's not at fault for anything.",
								"The troll reviews your findings and determines that other people are to blame.",
								"The troll considers these things to be strengths, not flaws.",
								"The troll cries bias!"
							},"Highly likely to ruin their reputation at the expense of your own.");
							classAttacks[3] = new Attack ("Retire to the confines of r/"+subName+" to commune with like minds",0,0,0.9f,-4,-4,new List<string>
							{
								"Ah, the sound of dozens of minds agreeing with each other.",
								"You draw divine strength from the shrine of r/"+subName+".",
								"You take solace in r/"+subName+"'s comforting presence.",
								"You regain a little of your faith in humanity."
							},new List<string>
							{
								"Even the troll can't ruin this brief moment of peace."
							},new List<string>
							{
								"The troll follows and breaks your state of calm within seconds. Is there no sacred ground?"
							},"Bask in its healing glow.");
							classAttacks[4] = new Attack ("Revenge yourself by serial downvoting",5,20,0.85f,0,8,new List<string>
							{
								"It defies every tenet you defend but it feels so good.",
								"You banish the troll to the depths of the thread.",
								"You cast the troll into the fiery pit of the thread's nether realm.",
								"You excommunicate the troll with the holy authority of r/"+subName+".",
								"You exile the troll to below the comment display threshold."
							},new List<string>
							{
								"Cracks appear in the foundation of the troll's support network.",
								"The troll all but vanishes from sight.",
								"The troll plunges into the depths.",
								"The troll vanishes in a flash of flame and brimstone.",
								"The troll's protestations are barely audible from down there."
							},new List<string>
							{
								"The troll rallies and decries you as a hypocrite.",
								"The troll claws its way back from the pits.",
								"With inhuman power the troll rises back from the depths.",
								"The troll climbs back into relevance on the backs of those beneath it."
							},"A strong technique but some will think less of you.");
							classAttacks[5] = new Attack ("Request the spirit of r/"+subName+" aid you in your quest",15,22,0.8f,0,6,new List<string>
							{
								"\"O mighty r/"+subName+", hear my plea and judge me worthy of your divine intervention.\"",
								"You call upon the favor of r/"+subName+" to strike down the non-believer.\"",
								"[ominous rumbling]",
								"The skies turn stormy with a terrifying rapidity."
							},new List<string>
							{
								"The great and terrible r/"+subName+" smites the troll.",
								"The full might of r/"+subName+" blasts the troll from the heavens.",
								"The eye of r/"+subName+" looks upon the troll and condemns it for all eternity.",
								"The divine ridicule of r/"+subName+" subjects the troll to eternal torment."
							},new List<string>
							{
								"Your words fall on empty ears. You are not worthy.",
								"The scrutinizing eye of r/"+subName+" turns upon you and finds you unworthy!",
								"Worst of all is having your request ignored entirely.",
								"The troll looks upon r/"+subName+" and merely laughs.",
								"The troll laughs. \"I serve a higher power than r/"+subName+"\""
							},"The most fearsome power a mortal can wield. Costs some favor.");
							break;
						// Mage slot 3 charges, and slot 6 is what DoAttack returns on the
						// following attack. Update never places slot 6 on a menu row, so the
						// conjuring branch is its only route.
						case CharEnum.Mage: //Mage
							classAttacks[0] = new Attack ("Write an insightful point-by-point rebuttal",20,0,0.6f,0,0,new List<string>
							{
								"You clear your mind and materialize an argument of ice cold logic.",
								"You unleash an icy third of a base times height on the troll.",
								"You crystallize a flawlessly symmetrical argument.",
								"You conjure a crystal clear argument.",
								"You trace an irrefutable pattern of reason.",
								"You arrange a lattice of interconnected facts.",
								"You coalesce a design of easily proven facts.",
								"You construct a unique and beautiful argument.",
								"Your deliberation seeds crystals of doubt.",
							    "You engineer a memetic marvel.",
							    "You conjure a frosty memetic marvel."
							},new List<string>
							{
								"The troll is frozen speechless.",
								"The troll's reaction is chilling.",
								"The troll embraces an icy silence.",
								"That gives the troll some pause.",
								"The troll freezes in its tracks.",
								"A few moments of contemplation slow the troll.",
								"Your logic dampens their fiery rage.",
				"The troll looks at things from a new angle."
							},new List<string>
							{
								"The troll must have a naturally high logic resistance.",
								"The troll's warm demeanor resurfaces.",
								"The troll is far too hot-headed for that.",
								"Unfortunately, things only get more heated.",
								"The troll's icy personality grows stronger.",
								"The opposition grows more frigid.",
								"The troll shatters your construct with brute force.",
								"A barrage of barbs breaks your concentration.",
								"The troll blindly smashes through your logic.",
							    "Tempers are running too high for that."
							},"Sometimes logic can be very frustrating.");
							classAttacks[1] = new Attack ("Blog about the perils of this social injustice",12,10,0.65f,0,0,new List<string>
							{
								"You wiggle your fingers and activate the correct runes to cast your electrifying opinions into the minds of many.",
								"You flip the switch and attempt to spark a movement.",
								"Your magnetic personality gets things in motion.",
								"You zap the troll with a zinger of a blog post.",
								"You'd wager your words are worth a thousand jewels.",
								"You attempt to enliven the crowd.",
								"You expose a live wire of an issue.",
								"Your hands fly through the familiar motions of casting this spell.",
								"With the recitation of a few familiar phrases, the incantation is complete."
							},new List<string>
							{
								"The troll is stunned.",
								"You polarize the masses.",
								"You shock the crowd into action.",
								"Your words may be shocking, but they get results.",
								"The troll is shocked by your claims. Shocked!",
								"Your readers are charged with a sense of responsibility.",
								"The conversation becomes more grounded.",
								"The troll grows dazed. Possibly even confused.",
								"The audience is galvanized by your opinions.",
							    "Luckily all the foot dragging finally sparked something larger.",
							    "The troll proceeds to blow a fuse.",
							    "People are drawn to your magnetism."
							},new List<string>
							{
								"The troll draws strength from your words and launches a new attack.",
								"The troll channels your energy into its own agenda.",
								"The troll is jolted into retaliation.",
								"Unfortunately the troll becomes even more polarized.",
								"The troll is reinvigorated by fresh material.",
								"Unfortunately your words do nothing to resuscitate the discussion.",
								"It's not enough to revive the crowd.",
								"Alas, your jokes are leaden.",
								"Your thesis fizzles.",
								"Tin foil hats must not be very conductive.",
							    "The troll wasn't very grounded to begin with."
							},"Likely to diminish their resolve and social standing.");
							classAttacks[2] = new Attack ("Immolate the opposition with a direct confrontation",0,25,0.8f,0,8,new List<string>
							{
								"You publish a fireball of a blog post, leaving trails of crackling comments in its wake.",
								"You kindle a new piece naming the troll directly.",
								"You incense the masses with a rousing character examination.",
								"You illuminate the troll's recent activities.",
								"You antagonize with an inflammatory comment.",
								"You plant the explosive bait.",
								"You press send and light the fuse on an imminent explosion.",
								"You incite an intense backlash against the troll."
							},new List<string>
							{
								"The troll's reputation is incinerated.",
								"The troll gets steamed.",
								"The troll is left fuming.",
								"Clearly you know how to counter their regeneration.",
								"The troll seethes at the recognition.",
								"\"Harsh burn!\" they say.",
								"You ignite a new powder keg.",
								"The troll barely needed a reason to get fired up again.",
								"The scandal leaves the troll charred.",
							    "The troll becomes incensed. It hurts its reputation in consternation."
							},new List<string>
							{
								"You've been caught in the blast radius!",
								"Only your social standing is singed.",
								"The troll passes a saving throw.",
								"The troll's supporters build an idol from the smoking rubble.",
								"The troll is no stranger to flames.",
								"The flames only intensify.",
								"You only succeed in lighting the fuse on a new conflict.",
								"That blew up in your face.",
								"That one was a dud.",
								"The troll quickly douses the allegations.",
							    "Your attack is quenched by their thirst for new conflict.",
							    "Your premise burns up on entry."
							},"Highly likely to ruin their reputation at the expense of your own.");
							classAttacks[3] = new Attack("Publish an article illuminating the path to a brighter humanity",0,0,1,1,0,"You begin weaving words into a tapestry of insightful headers and moving metaphors.","It will take time to complete the incantation.","It will take time to complete the incantation.","Double the effort. Drains sanity but improves reputation.");
							classAttacks[4] = new Attack ("Summon activists with archived evidence",15,20,0.75f,-3,3,new List<string>
							{
								"You cast the troll's words into the ether of the net. You sense something approaching from the other side.",
				"You commit the runes of summoning and wait for a response.",
					"Your records draw attention to the issues at large. You sense an ominous rumbling.",
					"You publish documents to draw powerful beings from the ether.",
					"You cast the troll's words into the ether of the net. You sense something approaching from the other side.",
					"You release the troll's words into the digital winds and wait for them to call others into battle."
							},new List<string>
							{
								"A powerful community appears to smite the troll.",
								"A fearsome beast materializes and strikes down the troll.",
								"A mighty pugilist springs into being and lands a hit.",
								"A fantastic creature shows up to tip the odds in favor of justice.",
				"The call is answered by armored nightmares. Luckily they're on your side.",
								"\"Need a hand?\"",
								"Help arrives with a fearsome snarl."
							},new List<string>
							{
								"The call dissipates back into digital fog.",
								"Not enough mana.",
								"The troll breaks your focus before casting could complete.",
								"But everyone else is busy today.",
								"No such luck.",
								"The troll swats your new ally away."
							},"Soothes the mind at the expense of some favors.");
							classAttacks[5] = new Attack ("Construct a carefully worded argument of entrapment",20,15,0.8f,3,-3,new List<string>
							{
								"You craft a masterfully complex web of logic and chained proofs.",
								"You engineer a well-crafted maze from the troll's own logic.",
								"You cast a web of question, fact, and refutation to entangle the troll.",
								"Your best attempt to reconstruct the troll's logic leaves nothing but a tangled web. You use it to your advantage!",
								"You design a cunning trap of cleverness to snare the troll.",
								"You arrange a foolproof argument one QED at a time.",
								"You compile an insurmountable puzzle of internal contradiction from the troll's own beliefs."
							},new List<string>
							{
								"The troll becomes ensnared and aggressively contradicts its own argument in confusion.",
								"The troll is entranced by the new perspectives.",
								"The troll's self-assuredness becomes lost in a maze.",
								"In no time, the troll has become mired in illogic."
							},new List<string>
							{
								"The troll blindly smashes through your argument with blunt ignorance.",
								"It seems like the troll is used to it by now.",
								"The troll passes a savings throw. It's freed for its next attack.",
								"The troll's response makes you wonder if you wasted your time.",
								"Now you're the one entangled with the troll.",
								"The troll is barely even slowed."
							},"Expends some mental effort but attracts new support.");
							classAttacks[6] = new Attack ("Publish an article illuminating the path to a brighter humanity",25,20, 0.9f, 0,-5,new List<string>
							{
								"You conjure an organized discourse to unite others to your cause."
							},new List<string>
							{
								"People are moved by the elegance and power of your words. It's a critical hit!",
								"The troll is overcome by the majesty of your explanations. It's a critical hit!",
								"The masses are swayed by your powerful prose. It's a critical hit!",
								"Your writing instills new hope in everyone affected. It's a critical hit!"
							},new List<string>
							{
								"People just don't read anymore. The battle continues."
							});
							break;
						// Rogue slot 4 appears on row 2 while reputation is below 30, and slot 5
						// on row 3 while inShadows holds.
						case CharEnum.Rogue: //Rogue
							classAttacks[0] = new Attack ("Strike a nerve with carefully aimed vitriolic barbs",15,0,0.75f,0,3,new List<string>
							{
								"You know just what unpleasant truths this type hates to hear.",
								"You take careful aim and fire at a weak spot in their argument.",
								"After some consideration, you know exactly how to undermine this argument.",
								"You lead the target and let fly a carefully constructed criticism.",
								"You gather some particular potent ammunition custom-designed for your target.",
								"You know this type. You've walked among them for years. You'll complete the job."
							},new List<string>
							{
								"The troll becomes enraged!",
								"It's a direct hit. The troll's logic unravels.",
								"While the troll's argument falls to pieces, you duck into the shadows.",
								"The troll loses its composure as you vanish back into the crowd.",
								"Your sniping aggravates the troll into showing its true colors."
							},new List<string>
							{
								"Maybe you've misjudged this one.",
								"There must have been a gust of wind.",
								"Your shot misses the mark. Collateral damage.",
								"It missed?! How could this be?",
								"This must be no ordinary troll.",
							    "You won't miss next time.",
								"You scramble to find a new vantage point.",
								"You only hit a decoy!",
								"You confirm the hit, only to realize it was a decoy!"
							},"Weakens their resolve at a small cost to your image.");
							classAttacks[1] = new Attack ("Launch a flurry of character attacks",6,10,0.8f,0,2,new List<string>
							{
								"\"How can you even stand to look at yourself in the mirror?\"",
								"You harry the troll with a barrage of past mistakes and self-doubts.",
								"You draw a variety of verbal ammunitions from within your cloak.",
								"If you throw enough projectiles, one's bound to hit its mark.",
							    "Quality isn't a factor so much as quantity.",
								"\"What have you done to improve anyone's quality of life?\"",
								"\"Can you name one useful thing you've contributed to society lately?\"",
								"You find no shortage of ammunition.",
								"Anything can be a weapon if you throw it hard enough."
							},new List<string>
							{
								"The troll's not sure what to believe anymore.",
								"The troll's own faith is as shaken as those around it.",
								"A few remarks break through the troll's guard.",
					"At least one comment pierces the troll's armor.",
					"The barrage cuts through the troll's defenses.",
					"The troll's deniability is torn to shreds.",
					"No amount of denial can last forever."
							},new List<string>
							{
								"This one's smarter than it looks.",
								"The troll proves too agile at dodging responsibility for its actions.",
								"The troll's denial must be limitless.",
								"The troll smashes through your attacks with hardened resolve.",
							    "When the dust settles, you find only innocent bystanders.",
							    "But it turns out you had the wrong target."
							},"Frustrates and discredits at a small cost to your image.");
							classAttacks[2] = new Attack ("Poison people's minds against the troll",0,16,0.9f,0,6,new List<string>
							{
								"You subtly spread stories to discredit the troll.",
								"You add a few drops of potent doubt to the discourse.",
								"You walk among the opposition, refilling their confidence with a solution of your own devising.",
								"You catch more flies with honey, but kill more flies with poisoned honey.",
								"The best way to undermine the target is to mix in a dose of truth."
							},new List<string>
							{
								"The troll's supporters begin to withdraw en masse.",
								"Sycophants quickly withdraw as a foul stench takes hold.",
								"People begin to see the troll's true face.",
								"As your words take hold, you unmask the troll with a flourish!",
								"As your words take effect, you unmask the troll with glee!",
					"The troll stumbles as its support vanishes."
							},new List<string>
							{
								"The troll is all too happy to start mudslinging.",
								"The troll is no stranger to chemical warfare.",
								"The troll has built up an immunity to the truth over the years.",
					"But they had already poisoned the drinks themselves!",
								"Their self-confidence proved to be virtually limitless."
							},"Spreading rumors is effective but tarnishes your good name.");
							classAttacks[3] = new Attack("Retreat into the shadows of the internet", 0, 0, 1, -3,-4,"It'll be as if you never existed in the first place.","Infamy turns to legend. Legend turns to myth. Soon that too will be forgotten.","Infamy turns to legend. Legend turns to myth. Soon that too will be forgotten.","An opportunity to regain your strength.");
							classAttacks[4] = new Attack ("Disorient with a deceptive cloud of alternate accounts",10,10,0.85f,0,4,new List<string>
							{
								"\"Am I over here?\"\r\n                                               \"Or over here?\"",
								"An identity for every occasion.",
								"\"If they can do it, then so can I.\"",
				"You're determined not to let them get the upper hand.",
								"You cloak yourself in illusions.",
								"\"Smoke bomb!\"",
								"You keep extra identities stashed all around the city. They'll never find them all.",
								"You run from vantage point to vantage point, striking with abandon."
							},new List<string>
							{
								"The troll exhausts itself attacking the decoys.",
								"The troll wounds itself in the resulting chaos.",
								"The troll takes a few hits in the resulting chaos.",
								"The troll's mistrust flares out of control.",
								"The troll is overcome with paranoia."
							},new List<string>
							{
								"The troll has enough ammunition to clear the illusions.",
								"The troll strikes at friend and foe alike to destroy your decoys.",
								"An intense campaign of internal persecution drives you out of their stronghold."					
							},"Discredit your opponent at moderate cost to your image.");
							classAttacks[5] = new Attack ("Backstab with dark secrets from the troll's past",10,15,0.9f,0,3,new List<string>
							{
								"\"Surprise!\"",
								"You spring into action armed with newfound knowledge.",
								"You carefully research the past for the keys to undo the present.",
								"You trace the present into the past in an effort to save the future.",
								"Your informants in the underworld whisper the secrets that will topple the troll.",
								"Your disguise lets you walk among them, collecting the evidence that will bring them to justice."
							},new List<string>
							{
								"The resulting scandal undermines the troll's credibility.",
								"You strike a extreme blow to the target's credibility.",
								"You land a mortal blow.",
								"You expose their nefarious deeds to the harsh light of day.",
								"You reveal their best-kept secrets to the critical eyes of the public.",
								"Their retinue scatters, but they're sure to come crawling back in no time.",
								"For a brief moment, their guard is down and you strike with purpose.",
								"You find the one weak spot in their armor."
							},new List<string>
							{
								"Nobody seems to care about this particular injustice.",
								"Unfortunately scandal has become the norm and hardly anyone is shocked by it.",
								"The troll's had too much practice and glibly dances around this scandal with aplomb.",
								"\"That's the best you can do?\"",
								"Your best attempt only glances off their formidable social armor.",
								"If that didn't work, then what will?",
				"It seems like no amount of revelations will shake people's faith in them."
							},"Extremely accurate but associates you with scandal.");
							break;
						// Champion leaves slot 6 untouched, so it keeps the previous class's
						// entry. Update's only row swap for this class is on row 1.
						case CharEnum.Champion:
							classAttacks[0] = new Attack ("Listen and understand their concerns",-8,0,0.8f,2,-2,new List<string>
							{
								"\"I want to understand what is upsetting you.\"",
								"\"I'm willing to listen to what you have to say.\"",
								"\"Why does that make you feel upset?\"",
								"\"Tell me how you would resolve this situation.\"",
								"\"I'm listening if you want to tell me more about your intentions.\"",
								"\"I'd like to hear more about the cause for your concerns.\""
							},new List<string>
							{
								"The troll seems pleased to be taken seriously.",
								"Tensions ease by the tiniest fraction.",
								"\"Thanks for being so reasonable.\"",
								"\"Thanks for trying to understand.\""
							},new List<string>
							{
								"The troll only grows more agitated.",
								"The explanation makes the troll upset with you once again.",
								"\"Quit patronizing me!\"",
								"\"You think I'd believe you care what I have to say?\"",
								"\"As if you'd ever 'Listen and Believe' me.\""
							},"It's not easy but listening defuses conflict");
							classAttacks[1] = new Attack ("Forgive past mistakes",0,-8,0.85f,0,2,new List<string>
							{
								"\"We have fought in the past but I want to work together for a better future.\"",
								"\"Despite the things you've done, I believe that people can change.\"",
								"\"I don't want to jeopardize our chance for a better future by fighting over the past.\"",
								"\"Can we move past these troubles and cooperate with each other?\"",
								"\"I don't blame you anymore. This fighting is getting us nowhere.\"",
								"\"I forgive you. Endless fighting isn't changing anything.\"",
								"\"I'm willing to let past mistakes stay in the past.\"",
								"\"I can't forget what's been done, but I can forgive.\""
							},new List<string>
							{
								"It's a start but you're just one person out of many.",
								"Tensions ease ever so slightly.",
								"The conflict de-escalates further.",
								"So much blame has been tallied. It will take time to let it go."
							},new List<string>
							{
								"\"You think I care what you think?\"",
								"\"Your opinion is meaningless.\"",
								"\"I don't need your forgiveness since I never did anything wrong!\"",
								"The blame has piled so high that nobody can let it go."
							},"Unpopular with supporters but removing blame enables progress");
							classAttacks[2] = new Attack ("Clarify the underlying problem",-10,0,0.75f,0,0,new List<string>
							{
								"\"So you are concerned about how your community will change?\"",
								"\"Are you worried that your personal relationships might be impacted?\"",
								"\"Are you worried that your job may be at risk?\"",
								"\"Why do you think that will happen?\"",
								"\"So you're worried about the future?\"",
								"\"Could you explain that last part again?\"",
								"\"What do you mean exactly?\"",
								"\"I don't understand. Can you explain why that would happen?\"",
				"\"I appreciate you explaining your concerns to me.\""
							},new List<string>
							{
								"The conflict de-escalates further.",
								"The troll goes back to the beginning and explains again."
							},new List<string>
							{
								"\"You think I care what you think?\"",
								"\"Why am I wasting my time talking to you?\"",
								"\"Are you messing with me?\"",
								"\"You've got to be kidding me.\"",
								"\"They're the ones who should be worried.\""
							},"Restating the question calms and shows you're listening");
							classAttacks[3] = new Attack ("Defend your opponent from attacks",-4,-10,0.9f,0,4,new List<string>
							{
								"\"While I don't agree with this person, they still don't deserve to be the target of your ridicule.\"",
								"\"I don't think public shaming advances any of our goals.\"",
								"\"Attacking people for disagreeing won't get us any closer to a solution.\"",
								"\"We have to break this cycle of aggression if we're ever going to make progress again.\"",
								"\"Retaliation and escalation just lead to more people getting hurt.\""
							},new List<string>
							{
								"It's a start but you're just one of many.",
								"\"I appreciate you standing up for me.\"",
								"\"Maybe you're not so bad after all.\"",
								"\"Thank you.\"",
								"\"Wow, who knew you had it in you?\""
							},new List<string>
							{
								"\"I don't need your half-assed support.\"",
								"Nobody seems to understand why you did that.",
								"\"Wow, you think I'm going to forget all the other stuff you did? No way!\"",
				"\"You forget what side you're on or something?\""
							},"Some may call you a traitor but it's better to stay civil");
							classAttacks[4] = new Attack ("Admit to past mistakes",-2,-2,0.9f,-5,2,new List<string>
							{
								"\"I've made mistakes in the past and I'm not ashamed to admit it.\"",
								"\"I've made mistakes and I've learned from them.\"",
								"\"I'm not too proud to admit to times when I was wrong.\"",
								"\"I said some things that I regret and I'm sorry.\""
							},new List<string>
							{
								"\"I guess we all make mistakes.\"",
								"\"You know, I've made some mistakes too.\"",
								"\"How about you forget my mistakes and we call it even?\"",
								"\"What if the two of us start over from scratch?\"",
								"\"I may have said a few things that I wish I could take back too.\""
							},new List<string>
							{
								"\"You're not a credible source of info then.\"",
								"\"You've made mistakes before and you're still making them.\"",
								"\"How am I supposed to believe anything you say?\""
							},"Spoils your perfect image but soothes minds");
							classAttacks[5] = new Attack ("Propose a compromise",-15,-15,0.9f,0,-4,new List<string>
							{
								"\"I think we can agree that there a few things we'd both like to see happen.\"",
								"\"What if there was a way we could end this fighting?\"",
								"\"I think I see a way we can both accomplish a few of our goals.\"",
								"\"There's a way to end this without anyone else getting hurt.\"",
								"\"If there was a way we could resolve this without any more suffering, would you take it?\"",
								"\"If we agreed to drop the blame and shaming and focus on a solution, would you accept?\""
							},new List<string>
							{
								"\"I'm listening.\"",
								"\"Tell me more.\"",
								"\"That sounds almost too good to be true.\"",
								"\"Do you think it would work?\""
							},new List<string>
							{
								"\"That seems highly unlikely.\"",
								"\"Not a chance!\"",
								"Before you can continue, the troll's supporters pile on with cries of 'Traitor!'",
								"Before you can continue, your supporters pile on with cries of 'Traitor!'",
								"\"How could we ever get anyone else to agree to the terms? It's impossible.\""
							},"A risky move if trust isn't established first");
							break;
		}
		// Rows start as the identity mapping. Update's class rules overwrite rows 1–3 on the next
		// Waiting or Druid frame.
		for (int i = 0; i < 4; i++)
		{
			playerAttacks[i] = i;
		}
	}
}
