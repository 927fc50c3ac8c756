/*
 * Epic armor item whose aura adds 2 attack and 1 health to every ally on its owner's side until
 * the item is killed. OnCast and OnSummoned ask allies to recompute attack and health. OnKilled
 * sets the killed flag first and then asks the owner's allies to recompute, so the two
 * value-change methods report 0 during that pass.
 */
using UnityEngine;

public class AllyBuffAura : SpecificCard
{
	/// <summary>
	/// Set by OnKilled and cleared again by OnCast; while it is true both value-change methods
	/// return 0 for every card.
	/// </summary>
	private bool killed = false;
	public AllyBuffAura ()
	{
	}
	
	public override void Init ()
	{
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.WarriorsOrPrisoners;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 7;
		parent.defense = 2;
		parent.durability = 5;
	}

	public override float AI_ActionScore ()
	{
		return AI_ActionScoreHeroItem ();
	}
	
	public override void OnCast()
	{
		killed = false;
		GameModel.AddItem(parent);
		for(int i=0; i< GameModel.AlliesCount(); i++)
		{
			ShadowEraCard ally = GameModel.GetAlly(i);
			ally.UpdateAttack();
			ally.UpdateHealth();
		}
	} 
	
	public override void OnSummoned(ShadowEraCard card)
	{
		if(card.ownerSide == parent.ownerSide)
		{
			if(card.cardType == CardTypeEnum.Ally)
			{
				card.UpdateAttack();
				card.UpdateHealth();
			}
		}
	} 
	
	public override void OnKilled()
	{
		// Set before the loop so that any recompute reading GetAttackValueChange or
		// GetHealthValueChange during the loop already gets 0.
		killed = true;
		for(int i=0; i< GameModel.AlliesCount(parent.ownerSide); i++)
		{
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			ally.UpdateAttack();
			ally.UpdateHealth();
		}
	}
	
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if(killed)
		{
			return 0;
		}
		if(card.ownerSide != parent.ownerSide)
		{
			return 0;
		}
		if(card.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}
		return 2;
	}
	public override int GetHealthValueChange(ShadowEraCard card)
	{
		if(killed)
		{
			return 0;
		}
		
		if(card.ownerSide != parent.ownerSide)
		{
			return 0;
		}
		if(card.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}
		return 1;
	}

}
