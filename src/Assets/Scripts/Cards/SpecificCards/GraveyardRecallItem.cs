/*
 * Armor item with an activated ability that costs 2. The ability takes one card from the enemy
 * graveyard, gives it to the current side's hand and refreshes the hand. CanUseAbility requires a
 * non-empty enemy graveyard and a hand below its maximum size.
 */
using UnityEngine;

public class GraveyardRecallItem : SpecificCard
{
	public GraveyardRecallItem ()
	{
	}
	
	public override void Init ()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.ShadowEntities;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 4;
		parent.defense = 1;
		parent.durability = 3;
		parent.usesShadowEnergy = true;
	}

	public override float AI_ActionScore ()
	{
		if(GameModel.HandContains(parent))
		{
			return AI_ActionScoreHeroItem ();
		}
		
		// Once the item is no longer in the hand, it is scored at a flat 50 for using its ability.
		return 50f;
	}

	public override int AbilityCost ()
	{
		return 2;
	}

	public override bool CanUseAbility() 
	{
		if(GameModel.EnemyGraveyardCount() > 0 && GameModel.HandCount() < GameModel.MaxHandSize())
		{
			return true;
		}
		return false;
	}
	
	public override void OnUseAbility()
	{
		
		int targetInd = 0;
		
		if(GameManager.mid != 0)
		{
			// The sum is taken modulo the enemy graveyard count, which CanUseAbility requires to
			// be above zero. Example: mid 5, 10 cards in the deck and 4 in the enemy graveyard
			// give (613+5+10)%4 = 628%4 = 0.
			targetInd = (613 + GameManager.mid + GameModel.DeckCount()) % GameModel.EnemyGraveyardCount();
		}
		else
		{
			targetInd = (613 + GameManager.qid + GameModel.DeckCount()) % GameModel.EnemyGraveyardCount();
		}
		
		ShadowEraCard target = GameModel.GetEnemyGraveyard(targetInd);
		GameModel.RemoveGraveyard(target);
		target.ownerSide = GameModel.CurSide();
		GameModel.AddHand(target);
		UpdateHand();
		
		
	}

}
