/*
 * Implements an ability that targets one of the two heroes and shuffles that player's hand back
 * into the deck, then redraws the same number of cards. OnCast switches the current side to the
 * target's side while it works, because the hand and deck calls act on the current side, and
 * restores the caster's side afterward.
 */
using System.Collections.Generic;
using SharpUnit;

public class HandShuffleSpell : SpecificCard
{
	public HandShuffleSpell()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets ()
	{
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		
		// The only candidates are the two heroes, so the chosen target's ownerSide picks whose
		// hand is shuffled.
		list.Add(GameModel.GetHero());
		list.Add(GameModel.GetEnemyHero());
		
		return list;
	}
	
	public override void StartTargeting()
	{
		MoveToCastPosition();
		MoveCameraToAll();
	}
	
	public override void OnCast()
	{
		int targetSide = targets[0].ownerSide;
		int attackSide = GameModel.CurSide();
		
		// HandCount, GetHand, RemoveHand and AddDeck below work on the current side; the caster's
		// side is restored at the end.
		GameModel.SetCurSide(targetSide);
		
		int handCount = GameModel.HandCount();
		
		// remove hand cards and add back to deck
		for(int i = 0; i < handCount; i++)
		{
			// Always index 0, because each removal shrinks the hand.
			ShadowEraCard card = GameModel.GetHand(0);
			GameModel.RemoveHand(card);
			GameModel.AddDeck(card);
		}
		
		// shuffle
		int total = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
		// The argument is computed from both deck counts plus both heroes' current health.
		GameModel.ShuffleDeck(total);
		
		// re-draw cards
		for(int i = 0; i < handCount; i++)
		{
			// Draws the number of cards taken from the hand; an empty hand redraws nothing.
			GameModel.Draw(targetSide);
		}
		
		GameModel.SetCurSide(attackSide);
		
		MoveCastCardToGraveyard();
	}
}
