/*
 * Defines a common Shadow ability costing 3, castable at any time, that draws a card for the
 * current side and then goes to the graveyard.
 */
using UnityEngine;


public class DrawAndBurnCard : SpecificCard
{
    public DrawAndBurnCard() { }

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;				
	}

    public override bool CanCast()
    {
                return true;
    }

	public override void OnCast()
		{ 
			GameModel.Draw( GameModel.CurSide() );
			// Ties count: with 4 resources on each side, a fireball effect plays and the enemy's
			// top resource takes 99 damage.
			if( GameModel.EnemyResourcesCount() >= GameModel.ResourcesCount() )
			{
			CameraControl.MoveCamera(CameraControl.CameraPosition.All);
				DoEffect( "sfx/Fireball", GameModel.GetTopEnemyResource(), 3.0f );
			GameModel.GetTopEnemyResource().Damage( 99, 3.0f );
			}
		MoveCastCardToGraveyard(); 

		}

}
