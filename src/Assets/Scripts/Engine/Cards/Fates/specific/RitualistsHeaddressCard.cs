/*
 * Armor item whose two-target ability sacrifices a TwilightTribe ally with 99 damage and gives a
 * different ally +2 base attack and +2 health. GetAbilityTargets switches lists on targets.Count,
 * and OnUseAbility acts only when both picks are present. The test class puts the card in hand
 * during SetUp.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class RitualistsHeaddressCard : SpecificCard {

	public RitualistsHeaddressCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Ritualist's Headdress";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 2;
		parent.durability = 3;
		parent.defense = 1;
		parent.usesDurability = true;
	}
	
	public override bool CanCast () {
		return true;
	}

	public override bool CanUseAbility() {
		// At least two allies are needed because the second target must differ from the first,
		// which is a TwilightTribe ally.
		if (GameModel.AlliesCount() < 2) {
			return false;
		}
		bool foundATwilightTribe = false;
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard check = GameModel.GetAlly(i);
			if (check.cardSubType == CardSubTypeEnum.TwilightTribe) {
				foundATwilightTribe = true;
			}
		}
		if (!foundATwilightTribe) {
			return false;
		}
		return true;
	}
	
	public override int AbilityCost() {
		return 1;
	}
	
	public override int NumberOfAbilityTargets() {
		return 2;
	}
		
	public override void StartTargeting() {
		targets.Clear();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		if (targets.Count == 0) {
			for (int i = 0; i < GameModel.AlliesCount(); i++) {
				ShadowEraCard check = GameModel.GetAlly(i);
				if (check.cardSubType == CardSubTypeEnum.TwilightTribe) {
					result.Add(check);
				}
			}
		} else {
			for (int i = 0; i < GameModel.AlliesCount(); i++) {
				ShadowEraCard check = GameModel.GetAlly(i);
				// Excludes the first pick by reference. The second target may be any other ally,
				// TwilightTribe or not.
				if (check != targets[0]) {
					result.Add(check);
				}
			}
		}
		return result;
	}
	
	public override void OnUseAbility() {
		if (targets.Count == 2) {
			targets[0].Damage(99);
			targets[1].GainBaseAttack(2);
			targets[1].GainHealth(2);
		}
		// targets is cleared and durability is spent even if fewer than two targets were chosen.
		targets.Clear();
		parent.DecreaseDurability();
	}

}



public class RitualistsHeaddressCard_Test : TestCase {
	
	ShadowEraCard testCard;

	public RitualistsHeaddressCard_Test() : base () {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(165, CardSet.Fates, 0);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown() {}
		
	[Test]
	public void TestAbility() {
	}
	
}
