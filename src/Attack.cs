using System.Collections.Generic;

/// <summary>
/// One move of the player's or a troll's table. A move is built either with one line for each of
/// attacking, onHit and onMiss, or with a list of lines for each, from which DoAttack and TakeAttack
/// pick at random; the lists of a move built from single lines stay empty.
/// </summary>
public class Attack {
	public string name;
	public int sanityDmg;
	public int repDmg;
	public float toHit;
	public int sanityCost;
	public int repCost;
	public string attacking;
	public string onHit;
	public string onMiss;
	public List<string> attackingList = new List<string>();
	public List<string> onHitList = new List<string>();
	public List<string> onMissList = new List<string>();
	public string description;

	public Attack () {
	}

	public Attack (string name, int sanityDmg, int repDmg, float toHit, int sanityCost, int repCost, string attacking, string onHit, string onMiss)
		: this (name, sanityDmg, repDmg, toHit, sanityCost, repCost, attacking, onHit, onMiss, string.Empty) {
	}

	public Attack (string name, int sanityDmg, int repDmg, float toHit, int sanityCost, int repCost, string attacking, string onHit, string onMiss, string description)
		: this (name, sanityDmg, repDmg, toHit, sanityCost, repCost, description) {
		this.attacking = attacking;
		this.onHit = onHit;
		this.onMiss = onMiss;
	}

	public Attack (string name, int sanityDmg, int repDmg, float toHit, int sanityCost, int repCost, List<string> attackingList, List<string> onHitList, List<string> onMissList)
		: this (name, sanityDmg, repDmg, toHit, sanityCost, repCost, attackingList, onHitList, onMissList, string.Empty) {
	}

	public Attack (string name, int sanityDmg, int repDmg, float toHit, int sanityCost, int repCost, List<string> attackingList, List<string> onHitList, List<string> onMissList, string description)
		: this (name, sanityDmg, repDmg, toHit, sanityCost, repCost, description) {
		this.attackingList = attackingList;
		this.onHitList = onHitList;
		this.onMissList = onMissList;
	}

	private Attack (string name, int sanityDmg, int repDmg, float toHit, int sanityCost, int repCost, string description) {
		this.name = name;
		this.sanityDmg = sanityDmg;
		this.repDmg = repDmg;
		this.toHit = toHit;
		this.sanityCost = sanityCost;
		this.repCost = repCost;
		this.description = description;
	}

	/// <summary>
	/// Copies every field of the given move into this one, so this one can be scaled without
	/// changing the table the move came from.
	/// </summary>
	public void SetAttack (Attack attack) {
		name = attack.name;
		sanityDmg = attack.sanityDmg;
		repDmg = attack.repDmg;
		toHit = attack.toHit;
		sanityCost = attack.sanityCost;
		repCost = attack.repCost;
		attacking = attack.attacking;
		onHit = attack.onHit;
		onMiss = attack.onMiss;
		attackingList = attack.attackingList;
		onHitList = attack.onHitList;
		onMissList = attack.onMissList;
		description = attack.description;
	}
}
