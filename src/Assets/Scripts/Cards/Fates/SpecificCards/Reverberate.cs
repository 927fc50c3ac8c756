/*
 * Support ability that stays in play as an item. Each turn start increments turnCounter, and the
 * third one deals 99 damage to this card. At each turn end, if a card was discarded from the
 * owner's deck that turn, it mills the enemy deck twice.
 */
using UnityEngine;

public class Reverberate : SpecificCard
{	
	int turnCounter;
	
	public Reverberate() {}

	public override void Init ()
	{
		parent.cardName = "Reverberate";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		
		parent.castCost = 3;
	}
	
	public override bool CanCast ()
	{
		return CanCastOnlyOneItem ();
	}
	
	public override void OnCast ()
	{
		turnCounter = 0;
		
		GameModel.AddItem (parent);
	}	
	
	public override void OnTurnStart ()
	{
		turnCounter++;
		
		if(turnCounter == 3)
			parent.Damage (99);
	}
	
	public override void OnTurnEnd ()
	{
		if(GameModel.gameData.discardedFromMyDeckThisTurn)
		{
			for(int i = 0; i < 2; i++)
			{
				ShadowEraCard card = null;
				
				// Each of the two steps moves the enemy deck's last card to the graveyard. An
				// empty deck instead costs the enemy hero 1 empty-deck damage, and only an actual
				// discard fires OnDiscardFromDeck for the other side.
				if(GameModel.EnemyDeckCount () > 0)
				{
					card = GameModel.GetEnemyDeck (GameModel.EnemyDeckCount () - 1);
				
					GameModel.RemoveDeck (card);
					GameModel.AddGraveyard (card);
				}
				else
				{
					GameModel.GetEnemyHero ().Damage (1, 0.0f, null, false, true, AttackTypeEnum.EmptyDeck);
				}
				
				if(card != null)
					GameModel.OnDiscardFromDeck (1-GameModel.CurSide ());
				
				GameModel.RefreshStatus ();
			}
		}
	}
}
