/*
 * Hero whose 5-cost ability removes one chosen card from the game: an Ally, an Item or Support, or
 * a card attached to a hero or Ally, on either side. GetAbilityTargets builds the candidate list,
 * and CanUseAbility only needs that list to be non-empty. OnUseAbility takes the first chosen
 * target, takes it off the board by the route that fits its type, resets it, gives it back to its
 * original owner and then removes it from the game.
 */
using UnityEngine;
using System.Collections.Generic;

public class LoestHeroCard : SpecificCard {
	public LoestHeroCard() {}
	public override void Init() {
		parent.cardName = "Loest";
		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.HunterAndMage;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 26;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost() {
		return 5;
	}
	
    public override int NumberOfAbilityTargets() {
        return 1;
    }
    public override bool CanUseAbility() {
		return GetAbilityTargets().Count>0;
	}

	/// <summary>
	/// Allies with Steadfast are excluded, items are filtered only by CanBeTargetedBy, and attached
	/// cards are added without their own check whenever their host can be targeted.
	/// </summary>
	public override List<ShadowEraCard> GetAbilityTargets() {
        List<ShadowEraCard> targets = new List<ShadowEraCard>();

		for(int i=0;i<GameModel.AlliesCount();i++) {
			ShadowEraCard card = GameModel.GetAlly(i);
			if (card.CanBeTargetedBy(parent) && !GameModel.CheckHasSteadfast(card)) {
				targets.Add(card);
			}
		}

		for(int i=0;i<GameModel.EnemyAlliesCount();i++) {
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			if (card.CanBeTargetedBy(parent) && !GameModel.CheckHasSteadfast(card)) {
				targets.Add(card);
			}
		}
		
		for(int i=0;i<GameModel.ItemsCount();i++) {
			ShadowEraCard card = GameModel.GetItem(i);
			if (card.CanBeTargetedBy(parent)) {
				targets.Add(card);
			}
		}
		
		for(int i=0;i<GameModel.EnemyItemsCount();i++) {
			ShadowEraCard card = GameModel.GetEnemyItem(i);
			if (card.CanBeTargetedBy(parent)) {
				targets.Add(card);
			}
		}
		
		// Attachments pass or fail as a group through the host's check: if the hero can't be
		// targeted, none of its attached cards are listed.
		ShadowEraCard hero = GameModel.GetHero();
		if (hero!=null && hero.CanBeTargetedBy(parent)) {
			for(int i=0;i<hero.attachedCards.Count;i++) {
				ShadowEraCard card = hero.attachedCards[i];
				targets.Add(card);
			}
		}

		ShadowEraCard enemyHero = GameModel.GetEnemyHero();
		if (enemyHero!=null && enemyHero.CanBeTargetedBy(parent)) {
			for(int i=0;i<enemyHero.attachedCards.Count;i++) {
				ShadowEraCard card = enemyHero.attachedCards[i];
				targets.Add(card);
			}
		}
		
		// Allies are checked again here as hosts; this loop has no Steadfast test, so a Steadfast
		// ally's attachments stay eligible even though the ally itself was skipped above.
		for(int i=0;i<GameModel.AlliesCount();i++) {
			ShadowEraCard ally = GameModel.GetAlly(i);
			if (ally.CanBeTargetedBy(parent)) {
				for(int j=0;j<ally.attachedCards.Count;j++) {
					targets.Add(ally.attachedCards[j]);
				}
			}
		}

		for(int i=0;i<GameModel.EnemyAlliesCount();i++) {
			ShadowEraCard ally = GameModel.GetEnemyAlly(i);
			if (ally.CanBeTargetedBy(parent)) {
				for(int j=0;j<ally.attachedCards.Count;j++) {
					targets.Add(ally.attachedCards[j]);
				}
			}
		}
		
        return targets;
    }

    public override void OnUseAbility() {
		// The branch picks how the card leaves the board: Allies leave the ally list, Items and
		// Supports the item list, and anything else is detached from the card it is attached to.
		if (targets[0].cardType==CardTypeEnum.Ally) {
			GameModel.RemoveAlly(targets[0]);
            targets[0].ResetCard();
            // Owner is set after ResetCard, so a card that had changed sides goes back under its
            // original owner.
            targets[0].ownerSide = targets[0].originalOwner;
		} else if (targets[0].cardType==CardTypeEnum.Item || targets[0].cardSubType==CardSubTypeEnum.Support) {
			GameModel.RemoveItem(targets[0]);
            targets[0].ResetCard();
            targets[0].ownerSide = targets[0].originalOwner;
		} else {
            targets[0].attachedTo.RemoveAttachedCard(targets[0],true);
            targets[0].ResetCard();
            targets[0].ownerSide = targets[0].originalOwner;
		}
		// Runs last, once the card is no longer on the board.
		GameModel.RemoveFromTheGame(targets[0]);
	}
	
}
