/// <summary>
/// When discarded from anywhere, deals 3 fire damage to the enemy ally with the lowest current
/// health, or to the enemy hero when the hero's health is strictly lower.
/// </summary>
public class BrimstoneDevourer : SpecificCard
{
	public BrimstoneDevourer()
	{
	}
	public override void Init()
	{
		parent.cardName = "Brimstone Devourer";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Fire;
	}
	
	public override void AfterDiscardedFromAnywhere()
	{
		ShadowEraCard weakestCard = null;
		int weakestHealth = 999;
		int oppSide = 1-parent.ownerSide;
		for(int i = 0; i < GameModel.AlliesCount(oppSide); i++)
		{
			ShadowEraCard curCard = GameModel.GetAlly(oppSide, i);
			if(curCard.curHealth < weakestHealth)
			{
				weakestCard = curCard;
				weakestHealth = curCard.curHealth;
			}
		}
		// Ties favour the ally: with allies at 3 and 2 and the hero at 2, the ally at 2 stays
		// chosen, because the hero needs a strictly lower value.
		if(GameModel.GetHero(oppSide).curHealth < weakestHealth)
		{
			weakestCard = GameModel.GetHero(oppSide);
		}
		if(weakestCard != null)
		{
			weakestCard.Damage(3, 0.0f, parent, false, false, AttackTypeEnum.Fire);
		}
	}
	

}
