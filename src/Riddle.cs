/*
 * Runs a ten-question quiz in which each of four answers changes player and opponent stats held by
 * the shared Turn. The constructor fills parallel lists of question texts and answer sets, and a
 * pool of remaining question indices. AskQuestion picks one index from that pool into question and
 * answer. AnswerQuestion then applies the chosen answer's effects and removes that index from the
 * pool, so the two calls must alternate. Most effects pair a stat change with a boost field set to
 * the negated change, move a particle system to a fixed position and play it, and set a response
 * string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class Riddle {
	/// <summary>
	/// Position within the questions pool, not an index into allQuestions; AskQuestion sets it and
	/// AnswerQuestion reads it, then removes that pool entry.
	/// </summary>
	public int selected;				// Which question is selected
	/// <summary>
	/// Shared turn whose player and opponent fields every answer reads or modifies.
	/// </summary>
	private Turn turn;					// Reference of the turn
	public string question;				// Player selected question
	public string response;				// Player selected response
	/// <summary>
	/// Remaining indices into allQuestions and answers, starting as 0 through 9; entries are only
	/// ever removed, so the list stays in ascending order.
	/// </summary>
	public List<int> questions = new List<int>();			// List of questions still available
	/// <summary>
	/// The constructor fills this in a fixed order, so entry i pairs with answers[i] and with case
	/// i of the outer switch in AnswerQuestion.
	/// </summary>
	public List<string> allQuestions = new List<string>();	// List of all questions in random order
	/// <summary>
	/// Scratch buffer while the constructor builds the answer sets; after AskQuestion it refers to
	/// the chosen entry of answers itself.
	/// </summary>
	public string[] answer = new string[4];					// Current answer
	public List<string[]> answers = new List<string[]>();	// All answers in order of questions
	/// <summary>
	/// Each answer moves up to three of these systems to one of the positions below before playing
	/// them, so one system appears at only one place per answer.
	/// </summary>
	public ParticleSystem particles1;						// Player health gains/loses
	public ParticleSystem particles2;						// Opponent health gains/losses
	public ParticleSystem particles3;						// Reputation gains/loses
	/// <summary>
	/// Works out to (-7.8, 2.5, -1); all four positions share z = -1 and are only written into the
	/// particle systems' transforms.
	/// </summary>
	public Vector3 playerHealth = Vector3.right * -7.8f + Vector3.up * 2.5f + Vector3.back;	// Player status position
	public Vector3 opponentHealth = Vector3.right * 7.8f + Vector3.up * 2.5f + Vector3.back;	// Opponent status position
	public Vector3 opponentType = Vector3.right * 7.8f + Vector3.up * 4.5f + Vector3.back;		// Opponent type position
	public Vector3 opponentLevel = Vector3.right * 1.75f + Vector3.up * 4.1f + Vector3.back;	// Player troll level position

	/// <summary>
	/// An instance of this class is constructed in the Turn.cs class, this is
	/// so the turn can check if the player must answer a question or not.
	/// </summary>
	/// <param name="turn">Instance of the current turn.</param>
	public Riddle (Turn turn) {
		// The three Find calls require scene objects with these exact names when a Riddle is
		// built; Find returns null for a missing name, and reading particleSystem from null
		// throws.
		this.turn = turn;
		this.particles1 = GameObject.Find ("DruidParticles1").particleSystem;
		this.particles2 = GameObject.Find ("DruidParticles2").particleSystem;
		this.particles3 = GameObject.Find ("DruidParticles3").particleSystem;

		allQuestions.Add ("What is your opinion of opinions?");
		answer [0] = "They divide people";
		answer [1] = "They're necessary for communication";
		answer [2] = "They're irrelevant compared to facts";
		answer [3] = "Like butts, everyone has one";
		// One answer array is refilled for every question, so each set is stored as a clone;
		// adding answer itself would leave every entry pointing at one array holding the last set
		// written.
		answers.Add (answer.Clone () as string[]);

		allQuestions.Add ("What do you want others to give you?");
		answer [0] = "Respect";
		answer [1] = "Influence";
		answer [2] = "Praise";
		answer [3] = "Gifts";
		answers.Add (answer.Clone () as string[]);

		allQuestions.Add ("What is the foundation of a stable society?");
		answer [0] = "Mutual trust";
		answer [1] = "Mutual fear";
		answer [2] = "Mutual respect";
		answer [3] = "Mutual scrutiny";
		answers.Add (answer.Clone () as string[]);

		allQuestions.Add ("How do you address inequality?");
		answer [0] = "Give to those who have less than you";
		answer [1] = "Ask those who have the most to give more";
		answer [2] = "Redistribute everything equally";
		answer [3] = "It will balance itself out naturally";
		answers.Add (answer.Clone () as string[]);

		allQuestions.Add ("Who deserves your respect?");
		answer [0] = "Everyone";
		answer [1] = "Everyone who agrees with me";
		answer [2] = "Everyone who fights for their beliefs";
		answer [3] = "The ones who everyone else respects";
		answers.Add (answer.Clone () as string[]);

		allQuestions.Add ("What kind of person would disagree with you?");
		answer [0] = "A stubborn person";
		answer [1] = "An ignorant person";
		answer [2] = "A hateful person";
		answer [3] = "Any kind of person";
		answers.Add (answer.Clone () as string[]);

		allQuestions.Add ("What is the ideal outcome to this conflict?");
		answer [0] = "They admit they were wrong";
		answer [1] = "Everyone agrees I'm right";
		answer [2] = "Mutually beneficial compromise";
		answer [3] = "Everyone blames each other and chaos prevails";
		answers.Add (answer.Clone () as string[]);

		allQuestions.Add ("What is the worst quality a person could have?");
		answer [0] = "Admits making mistakes";
		answer [1] = "Values all opinions equally";
		answer [2] = "Willing to compromise despite imminent victory";
		answer [3] = "Changes opinions based on new information";
		answers.Add (answer.Clone () as string[]);

		allQuestions.Add ("What is the best quality a person could have?");
		answer [0] = "Admits making mistakes";
		answer [1] = "Values all opinions equally";
		answer [2] = "Willing to compromise despite imminent victory";
		answer [3] = "Changes opinions based on new information";
		answers.Add (answer.Clone () as string[]);

		// Added last, so its index is 9, the final value in the pool; AskQuestion's cap keeps it
		// there until every other question is gone.
		allQuestions.Add ("You have answered all my questions, yet I feel no closer to understanding any of this.");
		answer [0] = "That's life, I guess";
		answer [1] = "Me neither";
		answer [2] = "At least you tried";
		answer [3] = "Maybe next time things will be different";
		answers.Add (answer.Clone () as string[]);

		// Builds the pool from the list count, so it stays in step if questions are added above.
		for (int i = 0; i < allQuestions.Count; i++)	// Set up indices for the questions list
			questions.Add (i);
	}

	/// <summary>
	/// Displays the question available in the spell window.
	/// </summary>
	public void AskQuestion () {
		// With one entry left, position 0 is that final entry, which is question 9 because
		// removals keep the order.
		if (questions.Count == 1)	// Last question so don't choose randomly
			selected = 0;
		else						// Choose a random question from the remaining questions
			selected = Mathf.Min (UnityEngine.Random.Range (0, 5), questions.Count - 2);
		question = allQuestions [questions [selected]];
		// Stores a reference to the set inside answers, so writing into answer afterwards changes
		// that stored set.
		answer = answers [questions [selected]];
	}

	/// <summary>
	/// Matches the selected question to its response and handles the logic.
	/// </summary>
	/// <param name="selection">Player selection.</param>
	public void AnswerQuestion (int selection) {
		// Switches on the question index taken from the pool rather than on selected, so it relies
		// on selected still holding what AskQuestion set. selection is expected to be 0 to 3; any
		// other value matches no inner case, but the question is still removed at the end.
		switch (questions[selected]) {
		case 0:		// What is your opinion of opinions?
			switch (selection) {
			case 0:
				particles1.transform.position = opponentLevel;
				particles1.Play ();
				turn.opponent.trollLevel += 3;
				response = "The Social Justice Druid says \"There's an awful lot of people out there who think differently from each other.\"";
				break;
			case 1:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				particles3.transform.position = opponentLevel;
				particles3.Play ();
				// Convention used throughout: each stat change is paired with its boost field set
				// to the negation, so sanity rises by 10 here and sanityBoost becomes -10.
				turn.player.sanity += 10;
				turn.player.sanityBoost = -10;
				turn.opponent.sanity += 10;
				turn.opponent.sanityBoost = -10;
				// Assigns the player's defeated count to the troll level instead of adding to it.
				turn.opponent.trollLevel = turn.player.defeated;
				response = "The Social Justice Druid says \"I'm sure you have a lot to talk about.\"";
				break;
			case 2:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				turn.player.sanity += 10;
				turn.player.sanityBoost = -10;
				turn.player.reputation -= 10;
				turn.player.repBoost = 10;
				response = "The Social Justice Druid says \"Facts often lead to unpopular opinions.\"";
				break;
			case 3:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				turn.player.reputation += 10;
				turn.player.repBoost = -10;
				turn.player.sanity -= 10;
				turn.player.sanityBoost = 10;
				response = "The Social Justice Druid says \"See, you have so much in common.\"";
				break;
			}
			break;
		case 1:		// What do you want from others?
			switch (selection) {
			case 0:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				turn.player.reputation += 5;
				turn.player.repBoost = -5;
				turn.player.sanity -= 10;
				turn.player.sanityBoost = 10;
				response = "The Social Justice Druid says \"Respect is earned at a great cost.\"";
				break;
			case 1:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				turn.player.sanity += 10;
				turn.player.sanityBoost = -10;
				turn.opponent.sanity += 10;
				turn.opponent.sanityBoost = -10;
				turn.opponent.reputation += 10;
				turn.opponent.repBoost = -10;
				response = "The Social Justice Druid says \"Influence makes one responsible for the consequences of the influenced.\"";
				break;
			case 2:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				turn.player.sanity += 10;
				turn.player.sanityBoost = -10;
				turn.player.reputation -= 10;
				turn.player.repBoost = 10;
				response = "The Social Justice Druid says \"Praise feeds ego the remains of friendships.\"";
				break;
			case 3:
				// Changes no stats; it sets combo and both turn flags and forces the next turn
				// state to OpponentDamaged.
				turn.opponent.combo = 11;
				turn.sorcerered = true;
				turn.druided = true;
				turn.nextTurnState = Turn.TurnState.OpponentDamaged;
				response = "The Social Justice Druid says \"Material wealth maintains the external but leaves you hollow.\"";
				break;
			}
			break;
		case 2:		// What kind of society do you want/desire?
			switch (selection) {
			case 0:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				turn.player.sanity += 10;
				turn.player.sanityBoost = -10;
				turn.opponent.sanity += 10;
				turn.opponent.sanityBoost = -10;
				response = "The Social Justice Druid says \"It's a comfort to live without suspicion and doubt.\"";
				break;
			case 1:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				turn.player.sanity -= 10;
				turn.player.sanityBoost = 10;
				turn.opponent.sanity -= 10;
				turn.opponent.sanityBoost = 10;
				response = "The Social Justice Druid says \"Everyone striving to stay one step ahead of their competitors. Good luck.\"";
				break;
			case 2:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				turn.player.reputation += 10;
				turn.player.repBoost = -10;
				turn.opponent.reputation += 10;
				turn.opponent.repBoost = -10;
				response = "The Social Justice Druid says \"Perhaps you'll be able to get along after all.\"";
				break;
			case 3:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				turn.player.reputation -= 10;
				turn.player.repBoost = 10;
				turn.opponent.reputation -= 10;
				turn.opponent.repBoost = 10;
				response = "The Social Justice Druid says \"That shouldn't be a problem if you have nothing to hide.\"";
				break;
			}
			break;
		case 3:		// How to address inequalities?
			switch (selection) {
			case 0:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				turn.player.sanity -= 15;
				turn.player.sanityBoost = 15;
				turn.player.reputation += 15;
				turn.player.repBoost = -15;
				response = "The Social Justice Druid says \"Very generous of you.\"";
				break;
			case 1:
				// Ties go to the else branch, so equal sanity moves 15 from the opponent to the
				// player.
				if (turn.player.sanity > turn.opponent.sanity) {
					particles1.transform.position = playerHealth;
					particles1.Play ();
					particles2.transform.position = opponentHealth;
					particles2.Play ();
					turn.player.sanity -= 15;
					turn.player.sanityBoost = 15;
					turn.opponent.sanity += 15;
					turn.opponent.sanityBoost = -15;
					response = "The Social Justice Druid says \"It doesn't look like you'll be needing this.\"";
				}
				else {
					particles1.transform.position = playerHealth;
					particles1.Play ();
					particles2.transform.position = opponentHealth;
					particles2.Play ();
					turn.player.sanity += 15;
					turn.player.sanityBoost = -15;
					turn.opponent.sanity -= 15;
					turn.opponent.sanityBoost = 15;
					response = "The Social Justice Druid says \"A tremendous help when you\'re on the receiving end.\"";
				}
				// Reputation is compared separately from sanity, so the two stats can shift in
				// opposite directions; equal reputation again favors the player.
				if (turn.player.reputation > turn.opponent.reputation) {
					turn.player.reputation -= 15;
					turn.player.repBoost = 15;
					turn.opponent.reputation += 15;
					turn.opponent.repBoost = -15;
					response = "The Social Justice Druid says \"It doesn't look like you'll be needing this.\"";
				}
				else {
					turn.player.reputation += 15;
					turn.player.repBoost = -15;
					turn.opponent.reputation -= 15;
					turn.opponent.repBoost = 15;
					response = "The Social Justice Druid says \"A tremendous help when you\'re on the receiving end.\"";
				}
				break;
			case 2:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				// Each boost is computed before the player's stat is overwritten, and the opponent
				// copies the player's new value afterwards, so these lines must keep this order.
				// Example: player 80 and opponent 40 give sanityBoost -120/2 + 80 = 20, and both
				// sanities become 60. The opponent boost is then -20, matching the negated-change
				// convention for its rise from 40 to 60.
				turn.player.sanityBoost = -(float) (turn.player.sanity + turn.opponent.sanity) / 2 + turn.player.sanity;
				turn.player.sanity = (turn.player.sanity + turn.opponent.sanity) / 2;
				turn.opponent.sanityBoost = -turn.player.sanityBoost;
				turn.opponent.sanity = turn.player.sanity;
				turn.player.repBoost = -(float) (turn.player.reputation + turn.opponent.reputation) / 2 + turn.player.reputation;
				turn.player.reputation = (turn.player.reputation + turn.opponent.reputation) / 2;
				turn.opponent.repBoost = -turn.player.repBoost;
				turn.opponent.reputation = turn.player.reputation;
				response = "The Social Justice Druid says \"While you may not have equal ability, at least now you have equal opportunity.\"";
				break;
			case 3:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				// Above 50 the boost is a random negative amount down to -20, and subtracting its
				// truncated value raises the stat; at 50 or below the stat drops instead. Example:
				// a random value of 0.37 at sanity 70 gives boost -7.4 and sanity 77, since the
				// int cast drops the fraction. The same rule applies to each of the four stats,
				// each with a fresh random value.
				if (turn.player.sanity > 50) {
					turn.player.sanityBoost = - 20 * UnityEngine.Random.value;
					turn.player.sanity -= (int) turn.player.sanityBoost;
				}
				else {
					turn.player.sanityBoost = 20 * UnityEngine.Random.value;
					turn.player.sanity -= (int) turn.player.sanityBoost;
				}
				if (turn.player.reputation > 50) {
					turn.player.repBoost = -20 * UnityEngine.Random.value;
					turn.player.reputation -= (int) turn.player.repBoost;
				}
				else {
					turn.player.repBoost = 20 * UnityEngine.Random.value;
					turn.player.reputation -= (int) turn.player.repBoost;
				}
				if (turn.opponent.sanity > 50) {
					turn.opponent.sanityBoost = - 20 * UnityEngine.Random.value;
					turn.opponent.sanity -= (int) turn.opponent.sanityBoost;
				}
				else {
					turn.opponent.sanityBoost = 20 * UnityEngine.Random.value;
					turn.opponent.sanity -= (int) turn.opponent.sanityBoost;
				}
				if (turn.opponent.reputation > 50) {
					turn.opponent.repBoost = - 20 * UnityEngine.Random.value;
					turn.opponent.reputation -= (int) turn.opponent.repBoost;
				}
				else {
					turn.opponent.repBoost = 20 * UnityEngine.Random.value;
					turn.opponent.reputation -= (int) turn.opponent.repBoost;
				}
				response = "The Social Justice Druid says \"Sometimes events can trend in your favor but it's dangerous leaving life entirely up to chance.\"";
				break;
			}
			break;
		case 4:		// Who deserves your respect?
			switch (selection) {
			case 0:
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				turn.opponent.reputation += 10;
				turn.opponent.repBoost = -10;
				response = "The Social Justice Druid says \"You may not agree with what they say but they\'re still human. It seems you're one too!\"";
				break;
			case 1:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				turn.player.reputation -= 10;
				turn.player.repBoost = 10;
				turn.opponent.reputation -= 10;
				turn.opponent.repBoost = 10;
				response = "The Social Justice Druid says \"You may find that list getting smaller.\"";
				break;
			case 2:
				particles1.transform.position = opponentLevel;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				// Raises the troll level by 2 and opponent reputation by 10; particles1 marks the
				// level change and particles2 the reputation change.
				turn.opponent.trollLevel += 2;
				turn.opponent.reputation += 10;
				turn.opponent.repBoost = -10;
				response = "The Social Justice Druid says \"You will find no shortage of fighters.\"";
				break;
			case 3:
				// The integer part of damaged / 250, times 250, plus the remainder rebuilds
				// damaged, so the whole line adds exactly 250. Example: 620 becomes (2 + 1) * 250
				// + 120 = 870.
				turn.opponent.damaged = ((int) (turn.opponent.damaged / 250) + 1) * 250 + turn.opponent.damaged % 250;
				// Changes no sanity or reputation; it only adjusts damaged and sets the next turn
				// state to Support.
				turn.nextTurnState = Turn.TurnState.Support;
				response = "The Social Justice Druid says \"Follow the crowd and you'll never be able to see over their shoulders.\"";
				break;
			}
			break;
		case 5:		// What kind of person would disagrees with you?
			// These particles play before the inner switch, so they fire even for a selection
			// outside 0 to 3.
			particles1.transform.position = opponentType;
			particles1.Play ();
			particles2.transform.position = opponentHealth;
			particles2.Play ();
			switch (selection) {
			case 0:
				turn.opponent.trollName = "Stubborn Troll";
				// Replaces the opponent's type, name and face, and resets sanity and reputation to
				// that type's starting pair.
				turn.opponent.trollType = Opponent.Troll.Stubborn;
				// Takes the starting sanity from x and the starting reputation from y of the
				// type's start vector, truncated to int.
				turn.opponent.sanity = (int) turn.opponent.startStubborn.x;
				turn.opponent.reputation = (int) turn.opponent.startStubborn.y;
				turn.opponent.face = turn.opponent.stubborn;
				response = "The Social Justice Druid says \"Then that's who this person must be.\"";
				break;
			case 1:
				turn.opponent.trollName = "Ignorant Troll";
				turn.opponent.trollType = Opponent.Troll.Ignorant;
				turn.opponent.sanity = (int) turn.opponent.startIgnorant.x;
				turn.opponent.reputation = (int) turn.opponent.startIgnorant.y;
				turn.opponent.face = turn.opponent.ignorant;
				response = "The Social Justice Druid says \"Then that's who this person must be.\"";
				break;
			case 2:
				turn.opponent.trollName = "Rabid Troll";
				turn.opponent.trollType = Opponent.Troll.Rabid;
				turn.opponent.sanity = (int) turn.opponent.startRabid.x;
				turn.opponent.reputation = (int) turn.opponent.startRabid.y;
				turn.opponent.face = turn.opponent.rabid;
				response = "The Social Justice Druid says \"Then that's who this person must be.\"";
				break;
			case 3:
				turn.opponent.trollName = "Random Internet Person";
				turn.opponent.trollType = Opponent.Troll.Troll;
				turn.opponent.sanity = (int) turn.opponent.startTroll.x;
				turn.opponent.reputation = (int) turn.opponent.startTroll.y;
				turn.opponent.face = turn.opponent.human;
				response = "The Social Justice Druid says \"Then that's who this person must be.\"";
				break;
			}
			break;
		// Selections 0 and 1 only set a response and change no stats.
		case 6:		// What is the ideal outcome to this conflict?
			switch (selection) {
			case 0:
				response = "The Social Justice Druid says \"Good luck!\"";
				break;
			case 1:
				response = "The Social Justice Druid says \"You may be waiting a long time.\"";
				break;
			case 2:
				particles1.transform.position = playerHealth;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				turn.player.sanity += 10;
				turn.player.sanityBoost = -10;
				turn.opponent.sanity += 10;
				turn.opponent.sanityBoost = -10;
				// Only this answer and the four answers to question 8 raise the opponent's
				// compromise value.
				turn.opponent.compromise += 5;
				response = "The Social Justice Druid says \"The solution is there if you can accept it.\"";
				break;
			case 3:
				particles1.transform.position = opponentLevel;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				particles3.transform.position = playerHealth;
				particles3.Play ();
				turn.player.sanity -= 10;
				turn.player.sanityBoost = 10;
				turn.opponent.sanity -= 10;
				turn.opponent.sanityBoost = 10;
				turn.opponent.trollLevel += 2;
				response = "The Social Justice Druid says \"Is this the new normal?\"";
				break;
			}
			break;
		case 7:		// What is the worst quality a person could have?
			switch (selection) {
			case 0:
				particles1.transform.position = opponentType;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				particles3.transform.position = playerHealth;
				particles3.Play ();
				turn.opponent.trollName = "Stubborn Troll";
				turn.opponent.face = turn.opponent.stubborn;
				// Lifts opponent sanity to at least 50, or adds 15 if it is already 50 or more.
				// Example: 30 becomes 50 with boost -20, and 70 becomes 85 with boost -15.
				if (turn.opponent.sanity < 50) {
					turn.opponent.sanityBoost = - (50 - turn.opponent.sanity);
					turn.opponent.sanity = 50;
				}
				else {
					turn.opponent.sanity += 15;
					turn.opponent.sanityBoost = -15;
				}
				turn.opponent.trollLevel += 4;
				response = "The Social Justice Druid says \"No chance of that here.\"";
				break;
			case 1:
				particles1.transform.position = opponentType;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				particles3.transform.position = playerHealth;
				particles3.Play ();
				turn.opponent.trollName = "Popular Troll";
				turn.opponent.face = turn.opponent.popular;
				// Same floor-or-add rule as sanity above, applied to reputation: 20 becomes 50
				// with boost -30, and 60 becomes 75.
				if (turn.opponent.reputation < 50) {
					turn.opponent.repBoost = - (50 - turn.opponent.reputation);
					turn.opponent.reputation = 50;
				}
				else {
					turn.opponent.reputation += 15;
					turn.opponent.repBoost = -15;
				}
				turn.opponent.trollLevel += 4;
				response = "The Social Justice Druid says \"No chance of that here.\"";
				break;
			case 2:
				particles1.transform.position = opponentLevel;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				// Sets both stats to exactly 95 with boost equal to the old value minus 95.
				// Example: reputation 60 gives boost -35, and a value above 95 is lowered with a
				// positive boost.
				turn.opponent.repBoost = - (95 - turn.opponent.reputation);
				turn.opponent.reputation = 95;
				turn.opponent.sanityBoost = - (95 - turn.opponent.sanity);
				turn.opponent.sanity = 95;
				turn.opponent.trollLevel += 4;
				response = "The Social Justice Druid says \"I don't think your friend over there possesses that trait.\"";
				break;
			case 3:
				particles1.transform.position = opponentLevel;
				particles1.Play ();
				particles2.transform.position = opponentHealth;
				particles2.Play ();
				particles3.transform.position = opponentType;
				particles3.Play ();
				turn.opponent.trollName = "Stubborn Troll";
				turn.opponent.face = turn.opponent.stubborn;
				if (turn.opponent.sanity < 50) {
					turn.opponent.sanityBoost = - (50 - turn.opponent.sanity);
					turn.opponent.sanity = 50;
				}
				else {
					turn.opponent.sanity += 15;
					turn.opponent.sanityBoost = -15;
				}
				turn.opponent.trollLevel += 4;
				response = "The Social Justice Druid says \"No chance of that here.\"";
				break;
			}
			break;
		// Each answer here raises opponent compromise, by 10 for selection 2 and by 5 otherwise,
		// and sets reputation, sanity or both to 95.
		case 8:		// What is the best quality a person could have?
			switch (selection) {
			case 0:
				turn.opponent.repBoost = - (95 - turn.opponent.reputation);
				turn.opponent.reputation = 95;
				turn.opponent.compromise += 5;
				response = "The Social Justice Druid says \"Stranger things have happened.\"";
				break;
			case 1:
				turn.opponent.trollName = "Popular Troll";
				turn.opponent.face = turn.opponent.popular;
				turn.opponent.repBoost = - (95 - turn.opponent.reputation);
				turn.opponent.reputation = 95;
				turn.opponent.compromise += 5;
				response = "The Social Justice Druid says \"Why don't you give it a shot?\"";
				break;
			case 2:
				turn.opponent.repBoost = - (95 - turn.opponent.reputation);
				turn.opponent.reputation = 95;
				turn.opponent.sanityBoost = - (95 - turn.opponent.sanity);
				turn.opponent.sanity = 95;
				turn.opponent.compromise += 10;
				response = "The Social Justice Druid says \"Maybe you'll be able to test that theory here today.\"";
				break;
			case 3:
				turn.opponent.trollName = "Intellectual Troll";
				turn.opponent.face = turn.opponent.intellectual;
				turn.opponent.sanityBoost = - (95 - turn.opponent.sanity);
				turn.opponent.sanity = 95;
				turn.opponent.compromise += 5;
				response = "The Social Justice Druid says \"Why don't you give it a shot?\"";
				break;
			}
			break;
		case 9:		// You have answered all my questions, yet I feel no closer to understanding any of this.
			turn.player.sanity += 20;
			turn.player.sanityBoost = - 20;
			// The achievement unlock runs only when Steam is initialized; the sanity gain and the
			// response apply either way.
			if (SteamManager.Initialized) {
				SteamManager.StatsAndAchievements.UnlockAchievement (SteamStatsAndAchievements.Achievement.FAVOR_DRUID);
			}
			response = "The Social Justice Druid says \"You won't see me again.\"";
			break;
		}
		// Removes the answered entry by position and keeps the rest in order, so each question is
		// answered at most once and question 9 stays last.
		questions.RemoveAt (selected);
	}
}
