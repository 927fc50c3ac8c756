/*
 * Defines an ally that, when cast, may damage one enemy-owned attachment or targetable enemy item.
 * NumberOfTargets asks for a target only when enemy-owned attachments plus enemy items reach three
 * and GetTargets finds one. OnCast then adds the Reaver as an ally, damages any chosen card and
 * clears the targets.
 */
using UnityEngine;
using System.Collections.Generic;

public class GaderiReaverCard : SpecificCard {
	public GaderiReaverCard() {
	}
	
	public override void Init() {
		parent.cardName = "Gaderi Reaver";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 4;
		parent.maxHealth = 4;
	}
	
	/// <summary>
	/// For example, two enemy-owned attachments and one enemy item give 3, so one target is
	/// requested. A total of 2 requests none.
	/// </summary>
	public override int NumberOfTargets() {
		int numAttachments = CountAllEnemyAttachments();
		numAttachments += GameModel.EnemyItemsCount();
		
		if (numAttachments >= 3 && GetTargets().Count > 0) {
			return 1;
		}
		
		return 0;
	}
	
	/// <summary>
	/// Walks both heroes, both sides' allies and both sides' items as GameModel returns them. It
	/// counts every attached card whose owner differs from the Reaver's owner and skips a null
	/// hero.
	/// </summary>
	private int CountAllEnemyAttachments() {
		int count = 0;
		ShadowEraCard hero = GameModel.GetHero();
		
		if (hero != null) {
			for (int i = 0; i < hero.attachedCards.Count; i++) {
				if (hero.attachedCards[i].ownerSide != parent.ownerSide) {
					count++;
				}
			}
		}
		
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			hero = GameModel.GetAlly(i);
			
			for (int j = 0; j < hero.attachedCards.Count; j++) {
				if (hero.attachedCards[j].ownerSide != parent.ownerSide) {
					count++;
				}
			}
		}
		
		for (int i = 0; i < GameModel.ItemsCount(); i++) {
			hero = GameModel.GetItem(i);
			
			for (int j = 0; j < hero.attachedCards.Count; j++) {
				if (hero.attachedCards[j].ownerSide != parent.ownerSide) {
					count++;
				}
			}
		}
		
		hero = GameModel.GetEnemyHero();
		if (hero != null) {
			for (int i = 0; i < hero.attachedCards.Count; i++) {
				if (hero.attachedCards[i].ownerSide != parent.ownerSide) {
					count++;
				}
			}
		}
		
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			hero = GameModel.GetEnemyAlly(i);
			
			for (int j = 0; j < hero.attachedCards.Count; j++) {
				if (hero.attachedCards[j].ownerSide != parent.ownerSide) {
					count++;
				}
			}
		}
		
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			hero = GameModel.GetEnemyItem(i);
			
			for (int j = 0; j < hero.attachedCards.Count; j++) {
				if (hero.attachedCards[j].ownerSide != parent.ownerSide) {
					count++;
				}
			}
		}
		
		return count;
	}
	
	/// <summary>
	/// Attachments come from GetTargets_AllAttachments, filtered to other owners. Enemy items are
	/// added only if they accept the Reaver as targeter.
	/// </summary>
	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> attachedCards = GetTargets_AllAttachments(parent);
		List<ShadowEraCard> enemyTargets = new List<ShadowEraCard>();
		
		for (int i = 0; i < attachedCards.Count; i++) {
			if (attachedCards[i].ownerSide != parent.ownerSide) {
				enemyTargets.Add(attachedCards[i]);
			}
		}
		
		for (int i = 0; i < GameModel.EnemyItemsCount(); i++) {
			ShadowEraCard itemCard = GameModel.GetEnemyItem(i);
			if (itemCard.CanBeTargetedBy(parent)) {
				enemyTargets.Add(itemCard);
			}
		}
		
		return enemyTargets;
	}
	
	public override void OnCast() {
		GameModel.AddAlly(parent);
		
		// This check lets the cast complete with no target chosen.
		if (targets.Count > 0) {
			targets[0].Damage();
		}
		
		targets.Clear();
	}
}
