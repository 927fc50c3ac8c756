/*
 * Defines an Ability card that moves every graveyard card back into the deck and then shuffles the
 * deck. CanCast and the AI score both read the graveyard count. OnCast moves cards one by one from
 * index 0 until the graveyard is empty. It then shuffles with a seed built from the current game
 * state.
 */
using UnityEngine;

public class GraveyardRecycleCard:SpecificCard
{
	public GraveyardRecycleCard()
	{
		
	}
	public override void Init ()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}
	public override bool CanCast ()
	{
		if(GameModel.GraveyardCount() > 0)return true;
		return false;
	}
	public override void OnCast ()
	{	
		MoveToCastPosition();
		// Only the first graveyard card is checked against the hero's targeting. If that check
		// fails, no card moves, but the shuffle below still runs.
		if(GameModel.GraveyardCount() > 0 && GameModel.GetGraveyard(0).CanBeTargetedBy(GameModel.GetHero(parent)))
		{
			while(GameModel.GraveyardCount() > 0)
			{
				ShadowEraCard returnCard = GameModel.GetGraveyard(0);
				GameModel.RemoveGraveyard(returnCard);
				GameModel.AddDeck(returnCard);
			}
		}
		
		// The seed adds both deck sizes and both heroes' current health. For example, decks of 10
		// and 12 with heroes at 20 and 18 give a seed of 60.
		int seed = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
		GameModel.ShuffleDeck(seed);
		
		if(parent.gameObject != null)
		{
			GameObject.Destroy(parent.gameObject);
		}
	}
	public override float AI_ActionScore ()
	{
		// The card scores -100 with fewer than 5 cards in the graveyard and 4 per card otherwise,
		// so 6 cards score 24.
		if(GameModel.GraveyardCount() < 5)return -100f;
		return GameModel.GraveyardCount() * 4f;
	}
}
