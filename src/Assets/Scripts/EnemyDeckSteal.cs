/*
 * Card effect that, when cast, moves the last card of the enemy deck into the caster's hand and
 * hands it to the caster's side. A full hand blocks the steal. An empty enemy deck costs the enemy
 * hero 1 health instead. The cast card goes to the graveyard in every case.
 */
using UnityEngine;

public class EnemyDeckSteal : SpecificCard
{
	public EnemyDeckSteal()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 2;
	}
	
	public override bool CanCast()
	{
		return true;
	}
	
	public override void OnCast()
	{
		bool validCast = true;
		if (GameModel.HandCount() == GameModel.MaxHandSize())
		{
			validCast = false;
		}
		if (GameModel.EnemyDeckCount() == 0)
		{
			GameModel.GetEnemyHero().Damage(1, 0.1f);
			validCast = false;
		}
		
		if (validCast)
		{
			int topCardIndex = GameModel.EnemyDeckCount() - 1;
			ShadowEraCard card = GameModel.GetEnemyDeck(topCardIndex);
			GameModel.RemoveDeck(card);
			// Because 1 - side maps 0 to 1 and 1 to 0, the stolen card now belongs to the other
			// side.
			card.ownerSide = 1 - card.ownerSide;
			GameModel.AddHand(card);
			if (card.gameObject != null)
			{
				if (card.ownerSide == 1 && !GameManager.mpIsObserving)
				{
					sTween.rotateBy(card.gameObject, 0.5f, 0f, 0f, 0f, -0.5f);
				}
				Vector3 pos = card.gameObject.transform.position;
				pos.y += 2f;
				card.gameObject.transform.position = pos;
			}
		}
		MoveCastCardToGraveyard();
	}
	
	public override float AI_ActionScore()
	{
		return 100f;
	}
}
