/*
 * Defines an uncommon Human ability costing 2 that lowers the enemy hero's shadow energy by 2 and
 * then moves itself to the graveyard.
 */
using UnityEngine;


public class DrainEnemyEnergyCard : SpecificCard
{
    public DrainEnemyEnergyCard() { }

	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;				
	}

	public override void OnCast()
		{ 
			// E.g. enemy energy 10 becomes 8, as se137_Test checks.
			GameModel.GetEnemyHero().SetShadowEnergy( GameModel.GetEnemyHero().shadowEnergy-2 );
		MoveCastCardToGraveyard();
		}

}
