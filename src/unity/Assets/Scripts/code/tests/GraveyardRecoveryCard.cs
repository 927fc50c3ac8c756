/*
 * Defines a rare Human ability costing 4. It can be cast only once the graveyard holds three or
 * more allies, and it then draws two cards for its owner, gives the hero 2 health and moves itself
 * to the graveyard.
 */
using UnityEngine;


public class GraveyardRecoveryCard : SpecificCard
{
    public GraveyardRecoveryCard() { }

	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;				
	}

    public override bool CanCast()
    {
        int alliesInGrave = 0;
        for (int i=0; i < GameModel.GraveyardCount(); ++i)
        {
        if ( GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally )
                alliesInGrave++;
        }
                
        // E.g. two allies in the graveyard block the cast, and a third one allows it.
        if (alliesInGrave >= 3)
                return true;

		return false;
    }

	public override void OnCast()
		{ 
		GameModel.Draw(parent.ownerSide);
		GameModel.Draw(parent.ownerSide);

		GameModel.GetHero().GainHealth( 2 );
		MoveCastCardToGraveyard(); 
		}

}
