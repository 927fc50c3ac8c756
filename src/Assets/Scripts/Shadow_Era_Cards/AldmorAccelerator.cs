/*
 * Defines a rare neutral artifact item with three durability, cast only when CanCastOnlyOneItem
 * allows and placed through GameModel.AddItem. Its ability costs 1 and needs one target chosen
 * from the two heroes. Using it deals 1 damage to that hero, raises that hero's shadow energy by 1
 * and spends one durability.
 */
using UnityEngine;
using System.Collections.Generic;

public class AldmorAccelerator : SpecificCard {
	public AldmorAccelerator(){}
	public override void Init(){
		parent.cardName = "Aldmor Accelerator";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 4;
		parent.durability = 3;
		parent.usesDurability = true;
	}
	public override bool CanCast(){
		return CanCastOnlyOneItem();
	}
	public override void OnCast(){
		GameModel.AddItem(parent);
	}
	public override int AbilityCost(){
		return 1;
	}
	public override bool CanUseAbility(){
		// The ability is offered only while at least one hero passes the targeting checks in
		// GetAbilityTargets.
		return GetAbilityTargets().Count>0 ;
	}
	public override void StartTargeting(){
		// Clears earlier picks so the single target counted by NumberOfAbilityTargets starts
		// fresh.
		targets.Clear();
		MoveCameraToAll();
	}
	public override int NumberOfAbilityTargets(){
		return 1;
	}
	public override List<ShadowEraCard> GetAbilityTargets(){
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		ShadowEraCard card = GameModel.GetHero();
		if(card!=null&&card.CanBeTargetedBy(card))list.Add(card);
		ShadowEraCard enemyHero = GameModel.GetEnemyHero();
		if(enemyHero!=null&&enemyHero.CanBeTargetedBy(card))list.Add(enemyHero);
		return list;
	}
	public override void OnUseAbility(){
		// Damage is credited to this item owner's hero; the energy increase reads the target's
		// current value, so 4 becomes 5.
		targets[0].Damage(1,0.5f,GameModel.GetHero(parent.ownerSide));
		targets[0].SetShadowEnergy(targets[0].shadowEnergy+1);
		parent.DecreaseDurability();
		targets.Clear();
	}
}
