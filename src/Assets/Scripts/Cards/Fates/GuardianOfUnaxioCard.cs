/*
 * Defines a magic-attack Templar ally that reduces damage to its owner's hero by one while its
 * side has two or more Templar allies.
 */
using UnityEngine;

public class GuardianOfUnaxioCard : SpecificCard {
	public GuardianOfUnaxioCard() {
	}
	
	public override void Init() {
		parent.cardName = "Guardian of Unaxio";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Magic;
	}
	
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker,
		bool isCombatDamage, AttackTypeEnum damageType) {
		if (!GameModel.CheckCanUsePassiveAbilities(parent)) {
			return 0;
		}
		
		// only reduces your damage
		if (check != GameModel.GetHero(parent)) {
			return 0;
		}
		
		// no reduction against deckout damage
		if (damageType == AttackTypeEnum.EmptyDeck) {
			return 0;
		}
		
		// reduce damage if he has at least 2 Templars
		int numTemplars = 0;
			
		// The Guardian counts itself when it is in its side's ally list, so one more Templar such
		// as a Knight of Unaxio makes 2 and grants the reduction. The reduction is 1 whatever the
		// damage amount, combat or not.
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
			ShadowEraCard ally = GameModel.GetAlly(parent.ownerSide, i);
			
			if (ally.cardSubType == CardSubTypeEnum.Templar) {
				numTemplars++;
			}
		}
		
		if (numTemplars < 2) {
			return 0;
		}
		
		return 1;
	}
}
