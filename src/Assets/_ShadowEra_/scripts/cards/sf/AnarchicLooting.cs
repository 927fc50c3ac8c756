/*
 * Rogue ability with no targets that deals 99 damage to every item on both sides whose subtype is
 * not Support, then calls GameModel.Update(5f) and sends itself to the graveyard.
 */
using UnityEngine;

public class AnarchicLooting : SpecificCard
{
	public AnarchicLooting() 
	{
	}
	
	// Useful for setting name, cardtype, castcost, etc.
	public override void Init() {
		parent.cardName = "Anarchic Looting";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Rogue;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}
	
	public override int NumberOfTargets() {
		return 0;
	}
	
	public override bool CanCast()
	{
		return true;
	}
	
	public override void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		// The player's items are walked first, then the enemy's items. Support items are skipped.
		// Every hit is credited to the hero returned by GameModel.GetHero().
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			ShadowEraCard card = GameModel.GetItem(i);
			if (card.cardSubType != CardSubTypeEnum.Support) {
				card.Damage(99, 1, GameModel.GetHero());
			}
		}
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			ShadowEraCard card = GameModel.GetEnemyItem(i);
			if (card.cardSubType != CardSubTypeEnum.Support) {
				card.Damage(99, 1, GameModel.GetHero());
			}
		}
		// Called after all the damage calls, before the card goes to the graveyard.
		GameModel.Update(5f);
		MoveCastCardToGraveyard();
	}
}
