/*
 * Runs a duel between a player and a series of opponents as a per-frame state machine: Update
 * switches on turnState, and each case either waits for Enter or a timer, or moves to the next
 * state. Start creates the Player and Opponent objects, loads music, sound effects and helper
 * prefabs, and fills the word lists used to name artifacts. A round runs Waiting,
 * OpponentAttacked, OpponentDamaged, PlayerAttacked, PlayerDamaged, and can branch into sorcerer,
 * ranger, bard and druid scenes along the way. checkTroll ends a round through TrollDefeat or
 * TrollEpiphany, which lead to Favor or TrollSpawn. The cases share the current supporter, the
 * swoop flag, the spotlight and particles, and nextTurnState, which the Support and DruidOutcome
 * cases jump to when Enter is pressed.
 */
using UnityEngine;
using System.Collections.Generic;

public class Turn : MonoBehaviour {
	/// <summary>
	/// Start casts this to Player.CharEnum by underlying integer value, so the order of these
	/// members decides which Player type each choice becomes.
	/// </summary>
	public enum CharEnum {Paladin, Cleric, Mage, Rogue, Champion};
	public CharEnum playerType;
	
	public enum TurnState {Waiting, OpponentAttacked, OpponentDamaged, PlayerAttacked, PlayerDamaged, TrollDefeat, TrollEpiphany, TrollSpawn, 
		Ranger, Support, DruidIntro, DruidRiddle, DruidOutcome, Favor};
	/// <summary>
	/// turnState is what Update's switch runs each frame; nextTurnState is where Support and
	/// DruidOutcome go when Enter is pressed.
	/// </summary>
	public TurnState turnState, nextTurnState;
	
	/// <summary>
	/// defeated counts finished opponents and feeds the analytics keys, druid gating, the music
	/// choice from 6 on and the ETHICS check above 9; turnNumber is reset in TrollSpawn and counts
	/// exchanges within one opponent.
	/// </summary>
	public int defeated, turnNumber;
	
	public GameObject playerObj;
	public GameObject opponentObj;
	public GameObject supporter;
	
	
	public Player player;
	public Opponent opponent;
	
	/// <summary>
	/// levelTime is seconds since startTime and is refreshed at the very end of Update, so every
	/// case compares against last frame's value; bossTime is the levelTime at which the boss sting
	/// is treated as finished.
	/// </summary>
	public float startTime, levelTime, bossTime;
	/// <summary>
	/// lastUpdateTime marks when a timed delay began; arrowTime accumulates while the ranger
	/// shoots, and 0 means the shot has not started yet.
	/// </summary>
	public float lastUpdateTime, arrowTime;
	public float musicVolume;
	/// <summary>
	/// One entry is picked at random and spliced into the bard's retold tale.
	/// </summary>
	public string[] heroAdj = {" the heroic ", " the cunning ", " the fearsome ", " the beloved ", " the dashing ", " the brave ", " the valiant ", " the mighty ", " the splendid ", " the just "};
	/// <summary>
	/// One entry is picked at random and appended after the bard's tale.
	/// </summary>
	public string[] bardResult = {"\n\nYour spirit is renewed.", "What an inspiring fable.", "\n\nSomehow you find a way to keep going.", "\n\nYou wonder how you will be remembered.", 
		"\n\nYou wonder if there's any end in sight.", "\n\nYou resolve to match their legacy.", "\n\nYet the war never ends. If only there was another way.",
		"\n\nTruly a hero.", "\n\nYou can do better.", "\n\nYou give the Bard some reddish gold in gratitude.", "\n\nYou retell the Bard's story to every traveler you meet.", 
		"\n\nYou bestow favorable comments upon the Bard.", "\n\nYou bestow some good karma upon the Bard."};
	/// <summary>
	/// Holds the number of filled message slots first, then is overwritten with the chosen slot
	/// index.
	/// </summary>
	public int bardtotal;
	/// <summary>
	/// Holds the defeated count at the last druid visit; a druid can reappear only after defeated
	/// has grown past it, so none appears before the first opponent falls.
	/// </summary>
	public int lastDruid;
	public int druidTotal;
	
	public GUISkin messageSkin;
	public GUIStyle gstyle;
	
	public Attack thisAttack;
	/// <summary>
	/// playVictory makes the victory setup in TrollDefeat and TrollEpiphany run once per round;
	/// swoop asks Update to fly the supporter up and tidy the scene; sorcerered marks a sorcerer
	/// visit in the current damage phase, which blocks the ranger and makes OpponentDamaged advance
	/// without Enter.
	/// </summary>
	public bool playVictory, playBoss, swoop, arrow, sorcerered, druided, disableInput;
	
	public string playerName, subName, bardMessage;
	
	public AudioSource audioSource;
	public AudioClip warriorsClip, heroesClip;
	public AudioClip rangerSFX, bardSFX, sorcererSFX, druidSFX;
	public AudioClip victory, boss, rabid, darkSummon;
	
	/// <summary>
	/// Built once in Start; the Ranger case rewrites its sanityDmg and repDmg before every shot.
	/// </summary>
	public Attack rangerAttack;
	
	/// <summary>
	/// artifact, adjective and noun are name parts; weapon and protection collect granted items,
	/// and an item's list index is also its bonus.
	/// </summary>
	public List<string> artifact = new List<string>();
	public List<string> adjective = new List<string>();
	public List<string> noun = new List<string>();
	public List<string> weapon = new List<string>();
	public List<string> protection = new List<string>();
	
	public Riddle riddle;
	
	/// <summary>
	/// spotlight and particles are shared by every support scene; Favor shifts them 4 units right
	/// and the swoop cleanup in Update moves them back.
	/// </summary>
	public GameObject spotlight;
	public ParticleSystem particles;
	public ParticleSystem evilParticles;
	
	/// <summary>
	/// Created from prefabs in Start and kept for the whole session; they are only shown, hidden,
	/// moved and animated, never destroyed here.
	/// </summary>
	public GameObject bard, ranger, sorcerer, necromancer0, necromancer1, necromancer2, necromancer3, necromancer4, druid;
	public Animator bardAnim, rangerAnim, sorcererAnim, necromancerAnim0, necromancerAnim1, necromancerAnim2, necromancerAnim3, necromancerAnim4, druidAnim;
	
	// Use this for initialization
	void Start () {
		// Baseline for levelTime, which Update recomputes every frame.
		startTime = Time.time;

		// Both combatants are created at runtime as fresh GameObjects, and their components are
		// fetched right after being added.
		playerObj = new GameObject("Player");
		opponentObj = new GameObject("Opponent");
		playerObj.AddComponent<Player>();
		player = playerObj.GetComponent<Player>();
		opponentObj.AddComponent<Opponent>();
		opponent = opponentObj.GetComponent<Opponent>();
		player.messageSkin = messageSkin;
		opponent.messageSkin = messageSkin;
		// Both start half a screen to the right; TrollSpawn and the playerSpawn block in Update
		// slide them left until offsetX reaches 0.
		opponent.offsetX = Screen.width/2;
		turnState = TurnState.TrollSpawn;
		player.playerSpawn = true;
		player.offsetX = Screen.width/2;
		player.playerName = playerName;
		// Integer cast between the two CharEnum types, relying on matching member order.
		player.playerType = (Player.CharEnum)playerType;
		player.subName = subName;
		player.musicVolume = musicVolume;
		// The warriors track loops first; TrollSpawn switches to the heroes track once defeated
		// reaches 6.
		audioSource.loop = true;
		warriorsClip = Resources.Load("Audio/warriors_of_social_justice") as AudioClip;
		heroesClip = Resources.Load("Audio/heroes_of_social_justice") as AudioClip;
		audioSource.clip = warriorsClip;
		victory = Resources.Load("SFX/victory") as AudioClip;
		boss = Resources.Load("SFX/boss") as AudioClip;
		rabid = Resources.Load("SFX/rabid") as AudioClip;
		darkSummon = Resources.Load("SFX/darksummon") as AudioClip;
		rangerSFX = Resources.Load("SFX/ranger") as AudioClip;
		bardSFX = Resources.Load("SFX/bard") as AudioClip;
		sorcererSFX = Resources.Load("SFX/sorcerer") as AudioClip;
		druidSFX = Resources.Load("SFX/druid") as AudioClip;
		audioSource.volume = musicVolume;
		audioSource.Play();
		// Riddle receives this Turn so it can work with the same state.
		riddle = new Riddle(this);
		
		// Its damage fields are overwritten in the Ranger case before each shot, so only the other
		// constructor arguments matter here.
		rangerAttack = new Attack("", 4, 4, 1, 0, 0, new List<string>(), new List<string>(){"A Social Justice Ranger assists from afar.", "A Social Justice Ranger strikes with a nod and a tip of the hat.",
			"A Social Justice Ranger has your back.", "A Social Justice Ranger snipes from range.", "A Social Justice Ranger takes the shot.", "A Social Justice Ranger spots an opportunity.",
			"A Social Justice Ranger rushes to your aid.", "A Social Justice Ranger joins the fight.", "A Social Justice Ranger lends a hand."},
			new List<string>());
		
		// Each helper is instantiated once and hidden with its Animator off until a scene needs
		// it.
		bard = Instantiate(Resources.Load("Prefabs/Bard")) as GameObject;
		bardAnim = bard.GetComponent<Animator>();
		bard.renderer.enabled = false;
		bardAnim.enabled = false;
		sorcerer = Instantiate(Resources.Load("Prefabs/Sorcerer")) as GameObject;
		sorcererAnim = sorcerer.GetComponent<Animator>();
		sorcerer.renderer.enabled = false;
		sorcererAnim.enabled = false;
		druid = Instantiate(Resources.Load("Prefabs/Druid")) as GameObject;
		druidAnim = druid.GetComponent<Animator>();
		druid.renderer.enabled = false;
		druidAnim.enabled = false;
		ranger = Instantiate(Resources.Load("Prefabs/Ranger")) as GameObject;
		rangerAnim = ranger.GetComponent<Animator>();
		// The ranger is the only helper left visible and animated after Start.
		ranger.renderer.enabled = true;
		rangerAnim.enabled = true;
		necromancer0 = Instantiate(Resources.Load("Prefabs/Necromancer0")) as GameObject;
		necromancerAnim0 = necromancer0.GetComponent<Animator>();
		necromancer0.renderer.enabled = false;
		necromancerAnim0.enabled = false;
		necromancer1 = Instantiate(Resources.Load("Prefabs/Necromancer1")) as GameObject;
		necromancerAnim1 = necromancer1.GetComponent<Animator>();
		necromancer1.renderer.enabled = false;
		necromancerAnim1.enabled = false;
		necromancer2 = Instantiate(Resources.Load("Prefabs/Necromancer2")) as GameObject;
		necromancerAnim2 = necromancer2.GetComponent<Animator>();
		necromancer2.renderer.enabled = false;
		necromancerAnim2.enabled = false;
		necromancer3 = Instantiate(Resources.Load("Prefabs/Necromancer3")) as GameObject;
		necromancerAnim3 = necromancer3.GetComponent<Animator>();
		necromancer3.renderer.enabled = false;
		necromancerAnim3.enabled = false;
		necromancer4 = Instantiate(Resources.Load("Prefabs/Necromancer4")) as GameObject;
		necromancerAnim4 = necromancer4.GetComponent<Animator>();
		necromancer4.renderer.enabled = false;
		necromancerAnim4.enabled = false;
		
		// Update reads supporter.transform on its first frame, so a supporter must exist before
		// any support scene has run.
		supporter = bard;
		
		// Resting spot for the particles; the swoop cleanup in Update restores this same position.
		particles.transform.position = Vector3.up*-0.5f + Vector3.back;
		evilParticles = GameObject.Find("EvilParticles").particleSystem;
		evilParticles.transform.position = Vector3.up*-0.5f + Vector3.back;

		// A random index below 5 at combo 11 grants a weapon and 5 to 9 grant protection, so the
		// first five entries become weapons and the last five protection.
		artifact.Add("Blade of ");
		artifact.Add("Staff of ");
		artifact.Add("Axe of ");
		artifact.Add("Dagger of ");
		artifact.Add("Spear of ");
		artifact.Add("Shield of ");
		artifact.Add("Gauntlet of ");
		artifact.Add("Cloak of ");
		artifact.Add("Helm of ");
		artifact.Add("Amulet of ");
		
		// Each entry ends in a space so it joins the noun cleanly; "Anti-" ends in a hyphen and
		// attaches directly to it.
		adjective.Add("Dark ");
		adjective.Add("Fiery ");
		adjective.Add("Icy ");
		adjective.Add("Foul ");
		adjective.Add("Odious ");
		adjective.Add("Bleak ");
		adjective.Add("Mighty ");
		adjective.Add("Infinite ");
		adjective.Add("Endless ");
		adjective.Add("Poisonous ");
		adjective.Add("Trampled ");
		adjective.Add("Wild ");
		adjective.Add("Misplaced ");
		adjective.Add("Vile ");
		adjective.Add("Mistaken ");
		adjective.Add("Misshapen ");
		adjective.Add("Terrible ");
		adjective.Add("Glorious ");
		adjective.Add("Quick ");
		adjective.Add("Decisive ");
		adjective.Add("Staggering ");
		adjective.Add("Shrouded ");
		adjective.Add("Gleaming ");
		adjective.Add("Scorched ");
		adjective.Add("Fragmented ");
		adjective.Add("Cursed ");
		adjective.Add("Massive ");
		adjective.Add("Devouring ");
		adjective.Add("Corrupted ");
		adjective.Add("Defensive ");
		adjective.Add("Uncontained ");
		adjective.Add("Colossal ");
		adjective.Add("Anti-");
		adjective.Add("Persistent ");
		
		// A full name is artifact + adjective + noun, for example "Axe of " + "Icy " + "Wit" gives
		// "Axe of Icy Wit".
		noun.Add("Ego");
		noun.Add("Wit");
		noun.Add("Sarcasm");
		noun.Add("Confidence");
		noun.Add("Sardonicism");
		noun.Add("Dogma");
		noun.Add("Wrath");
		noun.Add("Blame");
		noun.Add("Antagonism");
		noun.Add("Escalation");
		noun.Add("Snark");
		noun.Add("Invective");
		noun.Add("Persistence");
		noun.Add("Allegation");
		noun.Add("Imposition");
		noun.Add("Revelation");
		noun.Add("Archival");
	}
	
	void Update () {
		// While swoop is set, the supporter climbs 10 units per second, one frame step at a time,
		// until it reaches y 7.
		if (supporter.transform.position.y < 7f && swoop){
			supporter.transform.Translate(Vector3.up*Time.deltaTime*10);
		}
		else if (spotlight.renderer.enabled && swoop){
			// Favor shows the next supporter at once, so its spotlight and particles stay on.
			if (nextTurnState != TurnState.Favor){
				spotlight.renderer.enabled = false;
				particles.Stop();
				evilParticles.Stop();
				spotlight.transform.position = Vector3.up*2.75f - Vector3.back;
				particles.transform.position = Vector3.up*-0.5f + Vector3.back;
				evilParticles.transform.position = Vector3.up*-0.5f + Vector3.back;
			}
			bardAnim.enabled = false;
			sorcererAnim.enabled = false;
			necromancerAnim0.enabled = false;
			necromancerAnim1.enabled = false;
			necromancerAnim2.enabled = false;
			necromancerAnim3.enabled = false;
			necromancerAnim4.enabled = false;
			swoop = false;
			supporter.transform.position = Vector3.up*7;
			// Favor gives the ranger a positive x scale; this mirrors it back to the negative
			// scale used in ordinary shots.
			if (ranger.transform.localScale.x > 0){
				ranger.transform.localScale = new Vector3(-9, 9, -1);
			}
		}
		else if (swoop){
			swoop = false;
		}
		switch (turnState){
			case TurnState.Waiting:
				// A Champion whose opponent has a compromise of 15 or more gets attack 5 in slot
				// 0; every other case resets slot 0 to 0 each frame.
				if (player.playerType == Player.CharEnum.Champion && opponent.compromise >= 15){
					player.playerAttacks[0] = 5;
				}
				else{
					player.playerAttacks[0] = 0;
				}
				// While the player is conjuring, the attack fires without waiting for Enter.
				if ((!disableInput && Input.GetButtonDown("Enter")) || player.conjuring){
					lastUpdateTime = levelTime;
					turnState = TurnState.OpponentAttacked;
					// Only selector values below 4 log an event; the key reads
					// "Attack:<type>:<defeated, two digits>:<attack id>", such as
					// "Attack:Mage:03:2".
					if (player.selectorNum < 4){
						GA.API.Design.NewEvent("Attack:" + playerType.ToString() + ":" + defeated.ToString("00") + ":" + player.playerAttacks[player.selectorNum]);
					}
					// The returned Attack is held in thisAttack and applied after the 0.8 s delay
					// in OpponentAttacked.
					thisAttack = player.DoAttack();

					opponent.opponentState = Opponent.OpponentState.Receiving;
    	            opponent.visible = false;
				}
				break;
			
			case TurnState.OpponentAttacked:
				// Waits 0.8 s of levelTime after Enter before the hit lands.
				if(levelTime > lastUpdateTime + 0.8f){
					turnState = TurnState.OpponentDamaged;
					// A Rogue's reputation is folded around 50 before the attack, so 30 becomes 70
					// and 80 stays 80; the value passed is never below 50.
					if (playerType == CharEnum.Rogue){
						opponent.TakeAttack(thisAttack, player.sanity, Mathf.Abs(player.reputation-50)+50, musicVolume);
					}
					else{
						opponent.TakeAttack(thisAttack, player.sanity, player.reputation, musicVolume);
					}
					// Any damage marks the chosen attack id as used; once ids 0 to 5 are all
					// marked, the achievement for the player's class is unlocked.
					if (opponent.sanityDamage != 0 || opponent.repDamage != 0){
						player.attacksUsed[player.playerAttacks[player.selectorNum]] = true;
						if (SteamManager.Initialized){
							if (player.attacksUsed[0] && player.attacksUsed[1] && player.attacksUsed[2] && player.attacksUsed[3] && player.attacksUsed[4] && player.attacksUsed[5]){
								switch (player.playerType){
									case (Player.CharEnum.Paladin):
										SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.ATTACKS_PALADIN);
										break;
									case (Player.CharEnum.Cleric):
										SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.ATTACKS_CLERIC);
										break;
									case (Player.CharEnum.Mage):
										SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.ATTACKS_MAGE);
										break;
									case (Player.CharEnum.Rogue):
										SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.ATTACKS_ROGUE);
										break;
									case (Player.CharEnum.Champion):
										SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.ATTACKS_CHAMPION);
										break;
								}
							}
						}
					}
					
					
					
					// With at least one weapon there is a 10% roll per hit, and it only applies
					// when the attack did positive damage. A random weapon index doubles as the
					// bonus, adding 2 plus the index: index 0 adds 2, index 2 adds 4. Reputation
					// damage takes the bonus when both stats were hit.
					if (weapon.Count > 0 && Random.value < 0.1f){
						if (opponent.repDamage > 0 || opponent.sanityDamage > 0){
							player.artifactBonus = Random.Range(0,weapon.Count);
							player.artifactName = weapon[player.artifactBonus];
							if (player.artifactBonus > 0){
								player.message1 += "\n\nYour " + player.artifactName + " +" + player.artifactBonus.ToString() + " deals " + (2+player.artifactBonus).ToString()	 + " damage.";
							}
							else{
								player.message1 += "\n\nYour " + player.artifactName + " deals 2 damage.";
							}
							if (opponent.repDamage > 0){
								opponent.repDamage += (2+player.artifactBonus);
								opponent.reputation -= (2+player.artifactBonus);
							}
							else if (opponent.sanityDamage > 0){
								opponent.sanityDamage += (2+player.artifactBonus);
								opponent.sanity += -(2+player.artifactBonus);
							}
							if (SteamManager.Initialized){
								SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.WIELD);
							}
							// The name is cleared straight away, so it only appears in the
							// message.
							player.artifactName = string.Empty;
						}
					}
				}
				break;
				
			case TurnState.OpponentDamaged:
				
				// Runs every frame of this state and may switch turnState to TrollDefeat or
				// TrollEpiphany, which the condition below checks.
				checkTroll ();
				
				// After a sorcerer visit, Support returns here with sorcerered set, so this block
				// runs again without Enter unless checkTroll has just ended the round.
				if((!disableInput && Input.GetButtonDown("Enter")) || (sorcerered && turnState != TurnState.TrollEpiphany && turnState != TurnState.TrollDefeat)){
					// The sorcerer appears at combo 3, 7, 11 and 15. Each visit adds 1 to combo,
					// so a threshold cannot fire twice in a row. The while loop snaps the previous
					// supporter to y 7 within this frame before the sorcerer takes its place.
					if(opponent.combo == 3){
						while (supporter.transform.position.y < 7f && swoop){
							supporter.transform.Translate(Vector3.up*Time.deltaTime*10);
						}
						swoop = false;
						AudioSource.PlayClipAtPoint(sorcererSFX, Vector3.zero, musicVolume);
						player.playerState = Player.PlayerState.Receiving;
						player.message1 = "A Social Justice Sorcerer admires your wit and charges you with power, expanding your range.";
						player.reputation += 4;
						player.repBoost = -4;
						supporter = sorcerer;
						supporter.transform.position = Vector3.up*7;
						sorcererAnim.enabled = true;
						spotlight.renderer.enabled = true;
						particles.Play();
						supporter.renderer.enabled = true;
						turnState = TurnState.Support;
						// Support later returns here; sorcerered then skips the ranger roll and
						// goes on to the opponent's attack.
						nextTurnState = TurnState.OpponentDamaged;
						sorcerered = true;
						opponent.combo += 1;
					}
					else if(opponent.combo == 7){
						while (supporter.transform.position.y < 7f && swoop){
							supporter.transform.Translate(Vector3.up*Time.deltaTime*10);
						}
						swoop = false;
						AudioSource.PlayClipAtPoint(sorcererSFX, Vector3.zero, musicVolume);
						player.playerState = Player.PlayerState.Receiving;
						player.message1 = "The Social Justice Sorcerer teaches you the art of viral spellcraft, enhancing your powers.";
						player.reputation += 7;
						player.repBoost = -7;
						supporter = sorcerer;
						supporter.transform.position = Vector3.up*7;
						sorcererAnim.enabled = true;
						spotlight.renderer.enabled = true;
						particles.Play();
						supporter.renderer.enabled = true;
						turnState = TurnState.Support;
						nextTurnState = TurnState.OpponentDamaged;
						sorcerered = true;
						opponent.combo += 1;
					}
					else if(opponent.combo == 11){
						while (supporter.transform.position.y < 7f && swoop){
							supporter.transform.Translate(Vector3.up*Time.deltaTime*10);
						}
						swoop = false;
						AudioSource.PlayClipAtPoint(sorcererSFX, Vector3.zero, musicVolume);
						player.playerState = Player.PlayerState.Receiving;
						// The random artifact index decides weapon or protection. The "+n" shown
						// is the new item's list index, which matches the bonus rolled in
						// OpponentAttacked and PlayerAttacked.
						int x = Random.Range(0,artifact.Count);
						if (x < 5){
							weapon.Add(artifact[x] + adjective[Random.Range(0,adjective.Count)] + noun[Random.Range(0,noun.Count)]);
							if (weapon.Count > 1){
								if (SteamManager.Initialized){
									SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.DUALWIELD);
								}
								player.message1 = "The Social Justice Sorcerer says \"It's dangerous to go online. Take this.\"\n\nYou've gained the " + weapon[weapon.Count-1] + " +" + (weapon.Count-1).ToString() + "!";
							}
							else{
								player.message1 = "The Social Justice Sorcerer says \"It's dangerous to go online. Take this.\"\n\nYou've gained the " + weapon[weapon.Count-1] + "!";
							}
						}
						else{
							protection.Add(artifact[x] + adjective[Random.Range(0,adjective.Count)] + noun[Random.Range(0,noun.Count)]);
							if (protection.Count > 1){
								player.message1 = "The Social Justice Sorcerer says \"It's dangerous to go online. Take this.\"\n\nYou've gained the " + protection[protection.Count-1] + " +" + (protection.Count-1).ToString() + "!";
							}
							else{
								player.message1 = "The Social Justice Sorcerer says \"It's dangerous to go online. Take this.\"\n\nYou've gained the " + protection[protection.Count-1] + "!";
							}
						}
						player.reputation += 9;
						player.repBoost = -9;
						supporter = sorcerer;
						supporter.transform.position = Vector3.up*7;
						sorcererAnim.enabled = true;
						spotlight.renderer.enabled = true;
						particles.Play();
						supporter.renderer.enabled = true;
						turnState = TurnState.Support;
						nextTurnState = TurnState.OpponentDamaged;
						sorcerered = true;
						// When druided is set, it is cleared and combo goes back to 0 instead of
						// up, so the 3, 7 and 11 visits can happen again.
						if (druided){
							druided = false;
							opponent.combo = 0;
						}
						else{
							opponent.combo += 1;
						}
					}
					else if(opponent.combo == 15){
						while (supporter.transform.position.y < 7f && swoop){
							supporter.transform.Translate(Vector3.up*Time.deltaTime*10);
						}
						swoop = false;
						AudioSource.PlayClipAtPoint(sorcererSFX, Vector3.zero, musicVolume);
						player.playerState = Player.PlayerState.Receiving;
						if (SteamManager.Initialized){
							SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.FAVOR_SORCERER);
						}
						player.message1 = "The Social Justice Sorcerer introduces you to several other powerful masters of the arcane arts. You've gained mighty allies.";
						player.reputation += 11;
						player.repBoost = -11;
						supporter = sorcerer;
						supporter.transform.position = Vector3.up*7;
						sorcererAnim.enabled = true;
						spotlight.renderer.enabled = true;
						particles.Play();
						supporter.renderer.enabled = true;
						turnState = TurnState.Support;
						nextTurnState = TurnState.OpponentDamaged;
						sorcerered = true;
						opponent.combo += 1;
					}
					else if ((opponent.sanity < 10 + Mathf.Min(player.misses*2, 50) || opponent.reputation < 10 + Mathf.Min(player.misses*2, 50)) && Random.value < 0.045f + (0.4f/Mathf.Min(opponent.sanity, opponent.reputation)) + Mathf.Min(player.misses*2, 50)*0.0035f - (player.rangerTurns*0.03f) && !sorcerered){
						while (supporter.transform.position.y < 7f && swoop){
							supporter.transform.Translate(Vector3.up*Time.deltaTime*10);
						}
						swoop = false;
						// Resetting arrowTime to 0 makes the Ranger case fire as soon as the
						// ranger has come down.
						arrowTime = 0;
						turnState = TurnState.Ranger;
						rangerAnim.enabled = true;
						rangerAnim.SetBool("fire", false);
						supporter = ranger;
						// A ranger already low from the previous shot stays there instead of
						// starting over from the top.
						if (supporter.transform.position.y > 3f){
						supporter.transform.position = Vector3.up*7;
						}
						spotlight.renderer.enabled = true;
						particles.Play();
						supporter.renderer.enabled = true;
						player.visible = false;
					}
					else{
						player.rangerTurns = 0;
						if (ranger.transform.position.y < 7f || sorcerer.transform.position.y < 7f){
							swoop = true;
						}
						rangerAnim.SetBool("fire", false);
						rangerAnim.SetBool("reset", true);
						turnState = TurnState.PlayerAttacked;
						// Starts the 0.8 s delay that PlayerAttacked waits for.
						lastUpdateTime = levelTime;
						// The previous hit's damage and boost values are cleared before the
						// opponent attacks.
						opponent.sanityDamage = 0;
						opponent.repDamage = 0;
						player.sanityBoost = 0;
						player.repBoost = 0;
						
						thisAttack = opponent.DoAttack(player.sanity, player.reputation);
						
						// During a summon the music drops to 30%; PlayerDamaged fades it back up.
						if (opponent.summoning){
							audioSource.volume = musicVolume*0.3f;
							AudioSource.PlayClipAtPoint(darkSummon, Vector3.zero, musicVolume);
						}

						player.playerState = Player.PlayerState.Receiving;
						player.visible = false;
						sorcerered = false;
						
						// An opponent attack with a negative damage field or a positive cost field
						// can move the opponent's own stats, so the round-end test is run again
						// right away.
						if (opponent.currentAttack.sanityDmg < 0 || opponent.currentAttack.repDmg < 0 || opponent.currentAttack.sanityCost > 0 || opponent.currentAttack.repCost > 0){
							checkTroll();
						}
					}
				}
				break;
				
			case TurnState.PlayerAttacked:
				// The opponent's attack lands 0.8 s after it was chosen.
				if(levelTime > lastUpdateTime + 0.8f){
					player.damaged = opponent.damaged;
					turnState = TurnState.PlayerDamaged;
					
					// With 10% odds a random protection index is chosen and set as the bonus
					// before player.TakeAttack is called. These values stay set until
					// PlayerDamaged clears them on Enter.
					if (protection.Count > 0 && Random.value < 0.1f){
						player.artifactBonus = Random.Range(0,protection.Count);
						player.artifactName = protection[player.artifactBonus];
						if (SteamManager.Initialized){
							SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.WIELD);
						}
					}
					
					player.TakeAttack(thisAttack, opponent.sanity, opponent.reputation, musicVolume);
				}
				break;
				
				
			case TurnState.PlayerDamaged:
				// Music fades back by a tenth of musicVolume per frame; from 30% it reaches full
				// volume in 7 frames and is then clamped.
				if (audioSource.volume < musicVolume){
					audioSource.volume += musicVolume/10f;
				}
				else {
					audioSource.volume = musicVolume;
				}
				if(!disableInput && Input.GetButtonDown("Enter")){
					audioSource.volume = musicVolume;
					// An exchange counts as finished only when the player dismisses the damage
					// with Enter.
					turnNumber++;
					opponent.turnNumber++;
				
					player.sanityDamage = 0;
					player.repDamage = 0;
					player.artifactBonus = 0;
					player.artifactName = string.Empty;
					opponent.endTurn();
					
					// Bard chance is 0.03 + min(turnsSinceCaustic, 50)*0.0006, which caps at 0.06;
					// after 20 such turns it is 0.042.
					if(Random.value < 0.03f + (Mathf.Min(player.turnsSinceCaustic, 50)*0.0006f)){
						while (supporter.transform.position.y < 7f && swoop){
							supporter.transform.Translate(Vector3.up*Time.deltaTime*10);
						}
						swoop = false;
						player.playerState = Player.PlayerState.Receiving;
						// Victory messages are read from PlayerPrefs keys message10 to message19.
						// bardtotal ends up as the count of filled slots before the first empty
						// one, and Random.Range picks below it, so any filled slot can be chosen.
						// If message10 itself is empty, bardtotal is 0 and Range(0, 0) returns 0.
						if (PlayerPrefs.HasKey("message10") && Random.value < 0.8f){
							bardtotal = 10;
							for (int x = 0; x < 10; x++){
								if (PlayerPrefs.GetString("message1" + x.ToString()).Equals(string.Empty)){
									bardtotal = x;
									break;
								}
							}
							bardtotal = Random.Range(0,bardtotal);
							bardMessage = PlayerPrefs.GetString("message1" + bardtotal.ToString());
							// The name is the text before " the Social Justice " and the class is
							// the text after " Social Justice ", so every stored message must
							// contain that phrase for index [1] to exist. For example, "<name> the
							// Social Justice Mage" becomes "<name> -  the brave Mage."
							player.message1 = "A Social Justice Bard tells the tale of " + bardMessage.Split(new string[] {" the Social Justice "}, System.StringSplitOptions.None)[0] + " - " + heroAdj[Random.Range(0,heroAdj.Length)] + bardMessage.Split(new string[] {" Social Justice "}, System.StringSplitOptions.None)[1] + ". " + bardResult[Random.Range(0,bardResult.Length)];	
						} else {
							player.message1 = "A traveling Social Justice Bard lifts your spirits with tales of justice and equality.";
						}
						audioSource.volume = musicVolume*0.9f;
						AudioSource.PlayClipAtPoint(bardSFX, Vector3.zero, musicVolume);

						// The bard restores 10 sanity, and Support then goes back to Waiting.
						player.sanity += 10;
						player.sanityBoost = -10;
						supporter = bard;
						supporter.transform.position = Vector3.up*7;
						bardAnim.enabled = true;
						spotlight.renderer.enabled = true;
						particles.Play();
						supporter.renderer.enabled = true;
						turnState = TurnState.Support;
						nextTurnState = TurnState.Waiting;
					}
					else if(Random.value < 0.2f + (Mathf.Min(player.turnsSinceCaustic, 50)*0.001f)
						&& riddle.questions.Count > 0 && defeated > lastDruid){
						while (supporter.transform.position.y < 7f && swoop){
							supporter.transform.Translate(Vector3.up*Time.deltaTime*10);
						}
						swoop = false;
						turnState = TurnState.DruidIntro;
						spotlight.renderer.enabled = true;
						particles.Play();
						druid.renderer.enabled = true;
						player.message1 = "A Social Justice Druid appears out of nowhere with a perplexing riddle.";
						AudioSource.PlayClipAtPoint(druidSFX, Vector3.zero, musicVolume);
						druidTotal++;
					}
					else {
						// Ordinary end of an exchange; endTurn is skipped while conjuring, so
						// Waiting fires the next attack by itself.
						player.sanityBoost = 0;
						player.repBoost = 0;
						if(!player.conjuring){
							player.endTurn();
						}
						turnState = TurnState.Waiting;
					}
				}
				break;
			
			case TurnState.TrollDefeat:
				// One-time victory setup: it sets swoop, plays the death animation and sting,
				// halves the music, and logs the player's final sanity, reputation and turn count
				// under the two-digit defeated index.
				if (!playVictory){
					swoop = true;
					opponent.nextAnim = Opponent.AnimEnum.death;
					lastUpdateTime = levelTime;
					audioSource.volume = musicVolume*0.5f;
					AudioSource.PlayClipAtPoint(victory, Vector3.zero, musicVolume);
					playVictory = true;
					GA.API.Design.NewEvent("Rounds:" + playerType.ToString() + ":Sanity:" + defeated.ToString("00"), player.sanity);
					GA.API.Design.NewEvent("Rounds:" + playerType.ToString() + ":Reputation:" + defeated.ToString("00"), player.reputation);
					GA.API.Design.NewEvent("Rounds:" + playerType.ToString() + ":Turns:" + defeated.ToString("00"), turnNumber);
				}
				// After 4 s the opponent slides down at one screen height per second; once fully
				// off screen, the round's state is reset.
				if(levelTime > lastUpdateTime + 4f && opponent.offsetY < Screen.height){
					opponent.offsetY += (int)((Screen.height*1)*Time.deltaTime);
				}
				else if (opponent.offsetY >= Screen.height){
					player.sanityBoost = 0;
					player.repBoost = 0;
					player.blocking = false;
					player.conjuring = false;
					opponent.offsetX = Screen.width/2;
					opponent.offsetY = 0;
					defeated++;
					player.defeated += 1;
					opponent.defeated += 1;
					// ETHICS unlocks from the tenth finished opponent, and only while causticLife
					// is false.
					if (SteamManager.Initialized && !player.causticLife && defeated > 9){
						SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.ETHICS);
					}
					opponent.Reset();
					// Any earned favor is shown before the next opponent spawns.
					if (player.bardFavor || player.rangerFavor || opponent.necroFavor){
						turnState = TurnState.Favor;
					}
					else {
						turnState = TurnState.TrollSpawn;
					}
				}
				break;
				
			case TurnState.TrollEpiphany:
				// Same flow as TrollDefeat, but with the confused animation, a 1.5 s wait, and the
				// opponent leaving upward.
				if (!playVictory){
					swoop = true;
					opponent.nextAnim = Opponent.AnimEnum.confused;
					lastUpdateTime = levelTime;
					audioSource.volume = musicVolume*0.5f;
					AudioSource.PlayClipAtPoint(victory, Vector3.zero, musicVolume);
					playVictory = true;
					GA.API.Design.NewEvent("Rounds:" + playerType.ToString() + ":Sanity:" + defeated.ToString("00"), player.sanity);
					GA.API.Design.NewEvent("Rounds:" + playerType.ToString() + ":Reputation:" + defeated.ToString("00"), player.reputation);
					GA.API.Design.NewEvent("Rounds:" + playerType.ToString() + ":Turns:" + defeated.ToString("00"), turnNumber);
				}
				if(levelTime > lastUpdateTime + 1.5f && opponent.offsetY > -Screen.height){
					opponent.offsetY -= (int)((Screen.height*1)*Time.deltaTime);
				}
				else if (opponent.offsetY <= -Screen.height){
					player.sanityBoost = 0;
					player.repBoost = 0;
					player.blocking = false;
					player.conjuring = false;
					opponent.offsetX = Screen.width/2;
					opponent.offsetY = 0;
					defeated++;
					player.defeated += 1;
					opponent.defeated += 1;
					if (SteamManager.Initialized && !player.causticLife && defeated > 9){
						SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.ETHICS);
					}
					opponent.Reset();
					if (player.bardFavor || player.rangerFavor || opponent.necroFavor){
						turnState = TurnState.Favor;
					}
					else {
						turnState = TurnState.TrollSpawn;
					}
				}
				break;
				
			case TurnState.TrollSpawn:
				// Runs every frame while the opponent slides in, so turnNumber and playVictory
				// stay cleared until Waiting begins.
				turnNumber = 0;
				playVictory = false;
				// Named bosses slide in at 0.2 screen widths per second; with a 1920-pixel screen
				// at 60 fps that is 6.4, truncated to 6 pixels per frame. The music goes silent
				// while the boss sting plays for 4 s. The names are only checked while offsetX is
				// above 0.
				if ((opponent.trollName == "Intellectual Troll" || opponent.trollName == "Popular Troll" || opponent.trollName == "Monstrous Troll" || opponent.trollName == "Troll Warlord") && opponent.offsetX > 0){
					if (!playBoss){
						playBoss = true;
						audioSource.volume = 0;
						AudioSource.PlayClipAtPoint(boss, Vector3.zero, musicVolume);
						bossTime = levelTime + 4f;
					}
					opponent.offsetX -= (int)((Screen.width*0.2f)*Time.deltaTime);
				}
				else if ((opponent.trollName == "Rabid Troll" || opponent.trollName == "Troll Assassin") && opponent.offsetX > 0){
					if (!playBoss){
						playBoss = true;
						audioSource.volume = 0;
						AudioSource.PlayClipAtPoint(rabid, Vector3.zero, musicVolume);
						bossTime = levelTime + 3f;
					}
					opponent.offsetX -= (int)((Screen.width*0.35f)*Time.deltaTime);
				}
				else{
					if(opponent.offsetX > 0){
						// Ordinary opponents slide in at one screen width per second while the
						// music fades back in.
						if (audioSource.volume < musicVolume){
							audioSource.volume += musicVolume/10f;
						}
						else {
							audioSource.volume = musicVolume;
						}
						opponent.offsetX -= (int)((Screen.width*1)*Time.deltaTime);
					}
					else{
						opponent.offsetX = 0;
						// After a sting, the track restarts from the beginning once bossTime
						// passes. Because playBoss is then false, the next frame goes to Waiting.
						if (playBoss){
							if(levelTime > bossTime){
								audioSource.Stop();
								audioSource.volume = musicVolume;
								if (defeated >= 6){
									audioSource.clip = heroesClip;
								}
								else{
									audioSource.clip = warriorsClip;
								}
								audioSource.Play();
								playBoss = false;
							}
						}
						else{
							audioSource.volume = musicVolume;
							turnState = TurnState.Waiting;
							player.endTurn();
						}
					}
				}
				break;
				
			case TurnState.Ranger:
				// The ranger descends 5 units per second to y 2, then fires once.
				if (supporter.transform.position.y > 2f){
					supporter.transform.Translate(-Vector3.up*Time.deltaTime*5);
				}
				else{
					if (arrowTime == 0){
						AudioSource.PlayClipAtPoint(rangerSFX, Vector3.zero, musicVolume);
						rangerAnim.SetBool("reset", false);
						rangerAnim.SetBool("fire", true);
						// The shot hits the opponent's lower stat; when sanity and reputation are
						// equal, reputation takes it.
						if (opponent.sanity < opponent.reputation){
							rangerAttack.sanityDmg = 4;
							rangerAttack.repDmg = 0;
						}
						else {
							rangerAttack.sanityDmg = 0;
							rangerAttack.repDmg = 4;
						}
					}
					arrowTime += Time.deltaTime;
					// After 0.7 s the hit is applied with fixed 50/50 stats and no sound. The
					// state returns to OpponentDamaged, where the next Enter decides the next
					// step.
					if (arrowTime > 0.7f){
						player.rangerTurns += 1;
						opponent.TakeAttack(rangerAttack, 50, 50, 0.0f);
						turnState = TurnState.OpponentDamaged;
					}
				}
				break;
			
			case TurnState.Support:
				opponent.visible = false;
				player.visible = true;
				// The druid becomes the supporter only after DruidOutcome. Once swoop has lifted
				// it to y 7, a necromancer replaces it, picked by opponent.damaged: above 1000,
				// above 750, above 500, or otherwise the lowest tier. Changing supporter keeps
				// this block from repeating.
				if (supporter == druid){
					if (supporter.transform.position.y >= 7f){
						swoop = false;
						if (opponent.damaged > 1000f){
							supporter = necromancer4;
							necromancerAnim4.enabled = true;
							player.message1 = "The Social Justice Necromancer has transformed into a Social Justice Lich!\n\n\"I couldn't have done it without you.\"";	
						}
						else if (opponent.damaged > 750f){
							supporter = necromancer3;
							necromancerAnim3.enabled = true;
							player.message1 = "The Social Justice Necromancer raises a skeleton army!\n\n\"Don't stop until the enemy surrenders. Here's how to become my patron.\"";
						}
						else if (opponent.damaged > 500f){
							supporter = necromancer2;
							necromancerAnim2.enabled = true;
							player.message1 = "The Social Justice Necromancer applauds your actions.\n\n\"Keep fighting. Buy my ebook.\"";
						}
						else{
							supporter = necromancer1;
							necromancerAnim1.enabled = true;
							player.message1 = "You've gained favor with the Social Justice Necromancer.\n\n\"I don't understand why everyone hates skeletons.\"";
						}
						supporter.transform.position = Vector3.up*7;
						supporter.renderer.enabled = true;
						spotlight.renderer.enabled = true;
						particles.Play();
						nextTurnState = TurnState.Waiting;
					}
				}
				// Every supporter except the druid descends to y 1.5 while the message is shown.
				if (supporter != druid){
					if (supporter.transform.position.y > 1.5f){
						supporter.transform.Translate(-Vector3.up*Time.deltaTime*5);
					}
				}
				// Enter ends the turn only when returning to Waiting. It also clears all boost and
				// damage displays, and sets swoop so the supporter flies off.
				if(!disableInput && Input.GetButtonDown("Enter")){
					audioSource.volume = musicVolume;
					player.sanityBoost = 0;
					player.repBoost = 0;
					if(!player.conjuring && nextTurnState == TurnState.Waiting){
						player.endTurn();
					}
					turnState = nextTurnState;
					swoop = true;
					player.necro = false;
					player.sanityDamage = 0;
					player.repDamage = 0;
					opponent.sanityDamage = 0;
					opponent.repDamage = 0;
					player.sanityBoost = 0;
					player.repBoost = 0;
					opponent.sanityBoost = 0;
					opponent.repBoost = 0;
				}
				break;
				
			case TurnState.DruidIntro:
				// The druid keeps descending to y 1.5 through all three druid states.
				if (druid.transform.position.y > 1.5f){
					druid.transform.Translate(-Vector3.up*Time.deltaTime*5);
				}
				if(!disableInput && Input.GetButtonDown("Enter")){
					// Recording the defeated count stops the druid from returning before the next
					// opponent falls.
					lastDruid = defeated;
					riddle.AskQuestion();
					player.question = riddle.question;
					// The riddle's four answers are copied into the player's answer slots.
					for (int x = 0; x < 4; x++){
						player.answers[x] = riddle.answer[x];
					}
					player.playerState = Player.PlayerState.Druid;
					turnState = TurnState.DruidRiddle;
					druidAnim.SetBool("undruid", false);
					druidAnim.enabled = true;
					opponent.visible = false;
				}
				break;
				
			case TurnState.DruidRiddle:
				if (druid.transform.position.y > 1.5f){
					druid.transform.Translate(-Vector3.up*Time.deltaTime*5);
				}
				if(!disableInput && Input.GetButtonDown("Enter")){
					player.sanityBoost = 0;
					player.repBoost = 0;
					// Waiting is set before AnswerQuestion runs, so it is the outcome unless that
					// call changes nextTurnState; DruidOutcome handles the Support case.
					nextTurnState = TurnState.Waiting;
					// The player's current selector picks the answer.
					riddle.AnswerQuestion(player.selectorNum);
					turnState = TurnState.DruidOutcome;
					player.message1 = riddle.response;
					player.playerState = Player.PlayerState.Attacking;
					opponent.opponentState = Opponent.OpponentState.Bonus;
					druidAnim.SetBool("undruid", true);
					AudioSource.PlayClipAtPoint(player.lightning, Vector3.zero, musicVolume);
				}
				break;
				
			case TurnState.DruidOutcome:
				if (druid.transform.position.y > 1.5f){
					druid.transform.Translate(-Vector3.up*Time.deltaTime*5);
				}
				if(!disableInput && Input.GetButtonDown("Enter")){
					// Setting supporter to the druid makes swoop lift it away. checkTroll runs
					// here because the riddle's outcome may have moved the opponent's stats.
					if (!player.conjuring){
						player.endTurn();
					}
					turnState = nextTurnState;
					if (nextTurnState == TurnState.Support){
						player.playerState = Player.PlayerState.Receiving;
					}
					supporter = druid;
					swoop = true;
					player.sanityDamage = 0;
					player.repDamage = 0;
					opponent.sanityDamage = 0;
					opponent.repDamage = 0;
					player.sanityBoost = 0;
					player.repBoost = 0;
					opponent.sanityBoost = 0;
					opponent.repBoost = 0;
					checkTroll ();
				}
				break;
				
			case TurnState.Favor:
				// Favor first waits, one frame step at a time, until the supporter, the ranger and
				// the druid are all back at y 7. It then shows the bard, ranger and necromancer
				// favors in that order, each through Support.
				if (swoop && supporter.transform.position.y < 7f){
					supporter.transform.Translate(Vector3.up*Time.deltaTime*10);
				}
				else if (swoop && ranger.transform.position.y < 7f){
					ranger.transform.Translate(Vector3.up*Time.deltaTime*10);
				}
				else if (swoop && druid.transform.position.y < 7f){
					druid.transform.Translate(Vector3.up*Time.deltaTime*10);
				}
				else if (player.bardFavor){
					spotlight.renderer.enabled = true;
					// Favor scenes sit 4 units to the right; the swoop cleanup in Update moves the
					// spotlight and particles back afterwards.
					spotlight.transform.position = Vector3.right*4 + Vector3.up*2.75f - Vector3.back;
					particles.transform.position = Vector3.right*4 + Vector3.up*-0.5f + Vector3.back;
					turnState = TurnState.Support;
					AudioSource.PlayClipAtPoint(bardSFX, Vector3.zero, musicVolume);
					swoop = false;
					player.bardFavor = false;
					particles.Play();
					supporter = bard;
					bardAnim.enabled = true;
					supporter.renderer.enabled = true;
					supporter.transform.position = Vector3.right*4 + Vector3.up*7;
					player.message1 = "You've gained favor with the Social Justice Bard.";
					// Returns to Favor while other favors remain; otherwise it goes on to the next
					// spawn.
					if (player.rangerFavor || opponent.necroFavor){
						nextTurnState = TurnState.Favor;
					}
					else {
						nextTurnState = TurnState.TrollSpawn;
					}
					// The bard's reply depends on turnsSinceCaustic, checked above 100, 80, 60 and
					// 40; only the top tier unlocks FAVOR_BARD.
					if (player.turnsSinceCaustic > 100){
						if (SteamManager.Initialized){
							SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.FAVOR_BARD);
						}
						player.message1 += "\n\n\"\"You're a legend! You have our full support.";
					}
					else if (player.turnsSinceCaustic > 80){
						player.message1 += "\n\n\"They aspire to be just like you one day.\"";
					}
					else if (player.turnsSinceCaustic > 60){
						player.message1 += "\n\n\"You're a hero! Ignore the haters.\"";
					}
					else if (player.turnsSinceCaustic > 40){
						player.message1 += "\n\n\"You're an inspiration to us all!\"";
					}
					else {
						player.message1 += "\n\n\"You're amazing! Don't listen to them.\"";
					}
				}
				else if (player.rangerFavor){
					spotlight.renderer.enabled = true;
					spotlight.transform.position = Vector3.right*4 + Vector3.up*2.75f - Vector3.back;
					particles.transform.position = Vector3.right*4 + Vector3.up*-0.5f + Vector3.back;
					turnState = TurnState.Support;
					swoop = false;
					// The positive x scale mirrors the ranger for this scene.
					ranger.transform.localScale = new Vector3(9, 9, -1);
					rangerAnim.enabled = true;
					rangerAnim.SetBool("fire", false);
					rangerAnim.SetBool("reset", true);
					player.rangerFavor = false;
					particles.Play();
					supporter = ranger;
					supporter.renderer.enabled = true;
					supporter.transform.position = Vector3.right*4 + Vector3.up*7;
					player.message1 = "You've gained favor with the Social Justice Rangers.";
					if (opponent.necroFavor){
						nextTurnState = TurnState.Favor;
					}
					else {
						nextTurnState = TurnState.TrollSpawn;
					}
					// The ranger's reply depends on misses at 30, 24, 18 and 12 or more; only 30
					// or more unlocks FAVOR_RANGER.
					if (player.misses >= 30){
						if (SteamManager.Initialized){
							SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.FAVOR_RANGER);
						}
						player.message1 += "\n\n\"You're untouchable! Who's our next target?\"";
					}
					else if (player.misses >= 24){
						player.message1 += "\n\n\"Point us in the direction of the enemy!\"";
					}
					else if (player.misses >= 18){
						player.message1 += "\n\n\"You can count on us to take on anyone who gives you trouble.\"";
					}
					else if (player.misses >= 12){
						player.message1 += "\n\n\"Always happy to support the cause.\"";
					}
					else{
						player.message1 += "\n\n\"The enemy of my enemy is my friend.\"";
					}
				}
				else if (opponent.necroFavor){
					spotlight.renderer.enabled = true;
					spotlight.transform.position = Vector3.right*4 + Vector3.up*2.75f - Vector3.back;
					particles.transform.position = Vector3.right*4 + Vector3.up*-0.5f + Vector3.back;
					turnState = TurnState.Support;
					swoop = false;
					opponent.necroFavor = false;
					// Necromancer tiers follow opponent.damaged. The top two tiers use
					// evilParticles and the lower two the normal particles, and only the top tier
					// unlocks FAVOR_NECROMANCER.
					if (opponent.damaged > 1000f){
						evilParticles.transform.position = Vector3.right*4 + Vector3.up*-0.5f + Vector3.back;
						evilParticles.Play();
						supporter = necromancer4;
						necromancerAnim4.enabled = true;
						player.message1 = "The Social Justice Necromancer has transformed into a Social Justice Lich!\n\n\"I couldn't have done it without you.\"";
						if (SteamManager.Initialized){
							SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.FAVOR_NECROMANCER);
						}
					}
					else if (opponent.damaged > 750f){
						evilParticles.transform.position = Vector3.right*4 + Vector3.up*-0.5f + Vector3.back;
						evilParticles.Play();
						supporter = necromancer3;
						necromancerAnim3.enabled = true;
						player.message1 = "The Social Justice Necromancer raises a skeleton army!\n\n\"Don't stop until the enemy surrenders. Here's how to become my patron.\"";
					}
					else if (opponent.damaged > 500f){
						particles.Play();
						supporter = necromancer2;
						necromancerAnim2.enabled = true;
						player.message1 = "The Social Justice Necromancer applauds your actions.\n\n\"Keep fighting. Buy my ebook.\"";
					}
					else{
						particles.Play();
						supporter = necromancer1;
						necromancerAnim1.enabled = true;
						player.message1 = "You've gained favor with the Social Justice Necromancer.\n\n\"I don't understand why everyone hates skeletons.\"";
					}
					supporter.transform.position = Vector3.right*4 + Vector3.up*7;
					supporter.renderer.enabled = true;
					// The necromancer is always the last favor, so the next state is always a
					// spawn.
					nextTurnState = TurnState.TrollSpawn;
				}
				break;
		}
	
		// The player slides in at one screen width per second; playerSpawn is cleared once offsetX
		// reaches 0.
		if(player.playerSpawn){
			if(player.offsetX>0){
				player.offsetX -= (int)((Screen.width*1)*Time.deltaTime);
			}
			else{
				player.offsetX = 0;
				player.playerSpawn = false;
			}
		}
		
		// levelTime is updated after the switch, so each timed case uses the time from the
		// previous frame.
		levelTime = Time.time - startTime;
	}
	
	/// <summary>
	/// Decides whether the round is over, and is called from OpponentDamaged and DruidOutcome.
	/// Either opponent stat at 0 or below means TrollDefeat. The player gains 5 sanity only if both
	/// of their own stats are still above 0, and then either clears caustic or gains 7 reputation.
	/// The defeat test comes first, so an opponent at 0 sanity and 100 reputation is defeated, not
	/// converted.
	/// </summary>
	void checkTroll ()
	{
		if(opponent.sanity<=0 || opponent.reputation<=0){
			opponent.trollDeath = true;
			if (player.sanity > 0 && player.reputation > 0){
				player.sanity += 5;
				player.sanityBoost = -5;
				
				if(player.caustic){
					player.caustic = false;
				}
				else {
					player.reputation += 7;
					player.repBoost = -7;
				}
			}
			// Only these five troll types unlock an achievement; any other type unlocks none.
			if (SteamManager.Initialized){
				switch (opponent.trollType){
					case Opponent.Troll.Popular:
						SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.TROLL_POPULAR);
						break;
					case Opponent.Troll.Intellectual:
						SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.TROLL_INTELLECTUAL);
						break;
					case Opponent.Troll.Monstrous:
						SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.TROLL_MONSTROUS);
						break;
					case Opponent.Troll.Warlord:
						SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.TROLL_WARLORD);
						break;
					case Opponent.Troll.Assassin:
						SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.TROLL_ASSASSIN);
						break;
				}
			}
			turnState = TurnState.TrollDefeat;
		}
		else if(opponent.compromise>0){
			if(opponent.sanity >= 100 || opponent.reputation >= 100){
				opponent.trollDeath = true;
				player.sanity += 5;
				player.sanityBoost = -5;

				if(player.caustic){
					player.caustic = false;
				}
				else {
					player.reputation += 7;
					player.repBoost = -7;
				}
				if (SteamManager.Initialized){
					switch (opponent.trollType){
						case Opponent.Troll.Popular:
							SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.TROLL_POPULAR);
							break;
						case Opponent.Troll.Intellectual:
							SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.TROLL_INTELLECTUAL);
							break;
						case Opponent.Troll.Monstrous:
							SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.TROLL_MONSTROUS);
							break;
						case Opponent.Troll.Warlord:
							SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.TROLL_WARLORD);
							break;
						case Opponent.Troll.Assassin:
							SteamManager.StatsAndAchievements.UnlockAchievement(SteamStatsAndAchievements.Achievement.TROLL_ASSASSIN);
							break;
					}
				}
				turnState = TurnState.TrollEpiphany;
			}
		}
	}
}
