/*
 * An ally that, the first time it is summoned, lowers the enemy hero's shadow energy by 1 and
 * gives 1 health to the hero GameModel.GetHero returns.
 */
using UnityEngine;

public class ShadowEnergyDrainCard : SpecificCard {
	
	public ShadowEnergyDrainCard ()
	{
		
	}
	
	public override void Init()
	{
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 3;
        parent.attack = 3;
        parent.maxHealth = 3;
	}
	
	public override void OnSummoned(ShadowEraCard card)
	{
		// summonedAlready makes the effect run once per card.
		if (parent.summonedAlready)
		{
			return;
		}
		if (card != parent)
		{
			return;
		}
		
		// The energy is set to its current value minus 1, so 10 becomes 9.
		int numberToDecrease = GameModel.GetEnemyHero().shadowEnergy;
		GameModel.GetEnemyHero().SetShadowEnergy(numberToDecrease - 1);
		GameModel.GetHero().GainHealth(1);
	}
}
