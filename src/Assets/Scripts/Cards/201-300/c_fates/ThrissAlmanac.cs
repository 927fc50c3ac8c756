/*
 * Shadow artifact that gives its owner's Ravager allies +1 attack. Their attack is recomputed when
 * the artifact enters play, when a Ravager is summoned, on a control change and when the artifact
 * is killed. At each turn end it costs 1 available mana or destroys itself. When it is destroyed,
 * every ally of the other side takes 2 damage from the owner's hero.
 */
using UnityEngine;

public class ThrissAlmanac : SpecificCard {

	public override void Init(){
		parent.cardName = "Thriss Almanac";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}

	/// <summary>
	/// Set on kill so that GetAttackValueChange returns 0 while OnKilled recomputes the Ravagers.
	/// </summary>
	bool killed;

	public override void OnCast(){
		killed = false;
		GameModel.AddItem (parent);
		for(int i=0; i<GameModel.AlliesCount(); i++){
			ShadowEraCard c = GameModel.GetAlly(i);
			if(c.cardSubType == CardSubTypeEnum.Ravager){
				c.UpdateAttack();
			}
		}
	}
	
	public override void OnSummoned (ShadowEraCard card) {
		if (card.ownerSide != parent.ownerSide)
			return;
		if (card.cardType != CardTypeEnum.Ally)
			return;
		if (card.cardSubType != CardSubTypeEnum.Ravager)
			return;
		card.UpdateAttack ();
	}

    public override void OnKilled()
    {
		killed = true;

		int curside = GameModel.CurSide();
		// AlliesCount and GetAlly without a side read the current side. The current side is
		// switched to the owner for the loop and restored afterwards, so a kill during the
		// opponent's turn still updates the owner's Ravagers.
		GameModel.SetCurSide (parent.ownerSide);
		for(int i=0; i<GameModel.AlliesCount(); i++){
			ShadowEraCard c = GameModel.GetAlly(i);
			if(c.cardSubType == CardSubTypeEnum.Ravager){
				c.UpdateAttack();
			}
		}
		GameModel.SetCurSide (curside);

	}

	public override void OnDestroyed(ShadowEraCard card){
		if(card != parent) return;

		MoveCameraToAll();

		for(int i=0; i<GameModel.AlliesCount(1-parent.ownerSide); i++){
			ShadowEraCard check = GameModel.GetAlly(1-parent.ownerSide,i);
			// 1 - parent.ownerSide is the opposing side, and the 2 damage is credited to the
			// owner's hero.
			check.Damage(2, 0.5f, GameModel.GetHero(parent), false, false, AttackTypeEnum.None);
		}
	}

	public override void ChangeControl(ShadowEraCard card){
		card.UpdateAttack ();
	}
	
	public override bool CanCast(){
		return CanCastOnlyOneItem ();
	}

	public override int GetAttackValueChange(ShadowEraCard card){
		if(card.ownerSide != parent.ownerSide) return 0;
		if(card.cardType != CardTypeEnum.Ally) return 0;
		if(card.cardSubType != CardSubTypeEnum.Ravager) return 0;
		if(killed){
			return 0;
		}
		return 1;
	}

	public override void OnTurnEnd(){
		// Each turn end spends 1 mana while any is available; with none left, the card destroys
		// itself.
		if (GameModel.availableMana > 0) {
			GameModel.SpendResources(1);		
		}else{
			parent.Damage(99);
		}
	}
}
