/// <summary>
/// Armor item that acts at each turn start. It deals 1 fire damage to the hero from GetHero(),
/// detaches every card on that hero whose owner differs from the item's owner, then clears the
/// hero's negative effects.
/// </summary>
public class ArmorCleanseItem : SpecificCard
{

	public ArmorCleanseItem ()
	{
	}

	public override void Init ()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.FairiesOrDarkKingdom;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 6;
		parent.defense = 3;
		parent.durability = 5;
	}

	public override float AI_ActionScore ()
	{
		return AI_ActionScoreHeroItem ();
	}

	public override void OnTurnStart ()
	{
		ShadowEraCard hero = GameModel.GetHero();
	
		hero.Damage(1, 0.1f, hero, false, false, AttackTypeEnum.Fire);
		
		for(int i=0; i < hero.attachedCards.Count; i++)
		{
			ShadowEraCard card = hero.attachedCards[i];
			if(card.ownerSide != parent.ownerSide)
			{
				hero.RemoveAttachedCard(card, false);
				// Steps back one slot because the removal shifts the next card into slot i.
				i--;
			}
		}
		
		hero.RemoveNegativeEffects();
	}
	
}
