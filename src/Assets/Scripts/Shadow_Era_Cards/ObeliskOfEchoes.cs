/*
 * Shadow artifact item with two durability whose ability costs 1 and deals 99 damage to one
 * attachment or item. The ability is usable only on a turn when the allyWasKilledByRavagerThisTurn
 * flag is set and a target exists. Each use spends one durability.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObeliskOfEchoes : SpecificCard {
	public ObeliskOfEchoes(){}
	public override void Init(){
		parent.cardName = "Obelisk of Echoes";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 1;
		parent.durability = 2;
		parent.usesDurability = true;
	}
	public override int AbilityCost(){
		return 1;
	}
	public override bool CanUseAbility(){
		return GameModel.gameData.allyWasKilledByRavagerThisTurn&&GetAbilityTargets().Count>0;
	}
	public override int NumberOfAbilityTargets(){
		return 1;
	}
	public override void StartTargeting(){
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToAll();
	}
	public override List<ShadowEraCard> GetAbilityTargets(){
		// The attachment list is copied into a new list before items are appended, so the list
		// returned by the helper is left unchanged here.
		List<ShadowEraCard> list = GetTargets_AllAttachments(parent);
		List<ShadowEraCard> toReturn = new List<ShadowEraCard>();
		for(int i=0;i<list.Count;i++){
			toReturn.Add(list[i]);
		}
		for(int i=0;i<GameModel.ItemsCount();i++){
			ShadowEraCard card = GameModel.GetItem(i);
			// Items on both sides must pass CanBeTargetedBy for this card.
			if(card.CanBeTargetedBy(parent))toReturn.Add(card);
		}
		for(int i=0;i<GameModel.EnemyItemsCount();i++){
			ShadowEraCard card = GameModel.GetEnemyItem(i);
			if(card.CanBeTargetedBy(parent))toReturn.Add(card);
		}
		return toReturn;
	}
	public override void OnUseAbility(){
		// targets[0] is the single pick allowed by NumberOfAbilityTargets.
		targets[0].Damage(99);
		parent.DecreaseDurability();
	}
}
