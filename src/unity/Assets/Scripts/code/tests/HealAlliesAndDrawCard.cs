/*
 * Defines a common Human ability costing 2, always castable, that heals each ally on the current
 * side by 2, then draws one card for the current side and moves itself to the graveyard.
 */
using UnityEngine;


public class HealAlliesAndDrawCard : SpecificCard
{
    public HealAlliesAndDrawCard() { }

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;				
	}

	public override void OnCast()
		{ 
			for( int i=0; i < GameModel.AlliesCount(); ++i )
			{
			ShadowEraCard c = GameModel.GetAlly(i);
			c.Heal( 2, GameModel.GetHero() );
			}
		GameModel.Draw(GameModel.CurSide());
	MoveCastCardToGraveyard(); 
		}

		public override bool CanCast() { return true; }

}
