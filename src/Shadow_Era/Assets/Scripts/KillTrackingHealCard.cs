/*
 * A human ally that heals every living ally on its side by 1 whenever an enemy ally it dealt
 * lethal damage to is destroyed. OnDamage records such enemies in alliesKilledByThisAlly, and
 * OnDestroyed consumes the record and heals. Both turn start and turn end empty the list, so a
 * recorded kill heals only if the destruction comes in the same turn.
 */
using UnityEngine;
using System.Collections.Generic;

public class KillTrackingHealCard : SpecificCard {	
	
	private List<ShadowEraCard> alliesKilledByThisAlly = new List<ShadowEraCard>();
	
	public KillTrackingHealCard() {
	}

	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 5;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneAlly();
	}
    
    public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
    	if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		
		if (damagedCard.ownerSide == parent.ownerSide) {
			return;
		}
		
		if (damagedCard.cardType != CardTypeEnum.Ally) {
			return;
		}
		
		// Damage at least equal to curHealth counts as lethal: 3 damage against 3 health is
		// recorded, 2 is not.
		if (di.damage < damagedCard.curHealth) {
			return;
		}
		
		if (di.source == null) {
			return;
		}
		
		if (di.source == parent) {
			// A card hit lethally twice is added twice, and the Remove below drops only one entry.
			alliesKilledByThisAlly.Add(damagedCard);
		}
	}
	
    public override void OnDestroyed(ShadowEraCard card) {
    	if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return;
		}
		
		if (card.ownerSide == parent.ownerSide) {
			return;
		}
		
		if (card.cardType != CardTypeEnum.Ally) {
			return;
		}
		
		if (alliesKilledByThisAlly.Contains(card)) {
			for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
				ShadowEraCard heal = GameModel.GetAlly(parent.ownerSide, i);
				// Allies at 0 health or less are skipped; the loop includes this card itself.
				if (heal.curHealth > 0) {
					heal.GainHealth(1);
				}
			}
			
			alliesKilledByThisAlly.Remove(card);
		}
	}
    
    public override void OnTurnStart() {
        alliesKilledByThisAlly.Clear();
	}
    
    public override void OnTurnEnd() {
        alliesKilledByThisAlly.Clear();
	}
}
