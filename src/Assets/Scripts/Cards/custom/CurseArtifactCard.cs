/*
 * A Priest artifact that lowers each enemy ally's attack by 1 while it is in play. OnCast adds it
 * to the items and refreshes the enemy allies' attack. OnSummoned refreshes any enemy card that
 * arrives later. OnKilled sets killed, so GetAttackValueChange falls to 0, and then refreshes
 * allies again so the penalty is lifted.
 */
using UnityEngine;

public class CurseArtifactCard : SpecificCard {
	/// <summary>
	/// OnKilled sets this before the attack refresh, so the penalty stops applying even if the card
	/// can still be reached as an item. OnCast clears it for a new play.
	/// </summary>
	private bool killed;
	
	public CurseArtifactCard() {}

	public override void Init() {
		this.parent.rarity = RarityEnum.Common;
		this.parent.usableBy = UsableBy.Priest;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Artifact;
		this.parent.castCost = 3;
	}

	public override int NumberOfTargets() {
		return 0;
	}

	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}

	/// <summary>
	/// This refresh walks the allies reached through AlliesCount and GetAlly, not the enemy
	/// accessors that OnCast uses.
	/// </summary>
	public override void OnKilled() {
		killed = true;
		parent.StopEffect("sfx/CursePriest");
		
		for(int i=0; i<GameModel.AlliesCount(); i++) {
			ShadowEraCard card = GameModel.GetAlly(i);
			card.UpdateAttack();
		}
	}

	public override void OnSummoned (ShadowEraCard card) {
		if(card.ownerSide != this.parent.ownerSide) {
			card.UpdateAttack();
		}
	}

	public override void OnCast() {
		killed = false;
		GameModel.AddItem(parent);
		
		for(int i=0; i<GameModel.EnemyAlliesCount(); i++) {
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			card.UpdateAttack();
		}
		
		parent.StartEffect("sfx/CursePriest");
	}

	/// <summary>
	/// For example, an enemy ally with 3 attack gets -1 here and shows 2. Own-side cards and
	/// non-allies get 0, and so does every card once the artifact is killed.
	/// </summary>
	public override int GetAttackValueChange(ShadowEraCard card) {
		if(killed) {
			return 0;
		}

		if(card.ownerSide == parent.ownerSide) {
			return 0;
		}
		
		if(card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		
		return -1;
	}

	public override float AI_ActionScore () {
		if(!CanCast()) {
			return -100;
		}
		
		return 100;
	}
}
