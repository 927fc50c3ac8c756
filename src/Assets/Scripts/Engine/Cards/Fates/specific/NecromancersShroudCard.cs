/*
 * Armor item whose ability brings back an Undead of cost 3 or less from the graveyard as a readied
 * ally with 1 health. At turn end, if that card is still an ally, it is destroyed with 99 damage.
 * The ability costs 2 and spends two durability, and usedOn links OnUseAbility to OnTurnEnd. A
 * SharpUnit test traces this with a ghoul card.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class NecromancersShroudCard : SpecificCard {
	
	ShadowEraCard usedOn;

	public NecromancersShroudCard() : base() {}
	
	public override void Init() {
		parent.cardName = "Necromancer's Shroud";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Armor;
		parent.castCost = 3;
        parent.defense = 1;
		parent.durability = 3;
		parent.usesDurability = true;
	}
	
	public override bool CanCast () {
		return true;
	}

	public override bool CanUseAbility() {
		// Requires durability 2 or more because OnUseAbility calls DecreaseDurability twice.
		return (GetAbilityTargets().Count > 0 && parent.durability >= 2);
	}
	
	public override int AbilityCost() {
		return 2;
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
		
	public override void StartTargeting() {
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.GraveyardCount(); i++) {
			ShadowEraCard check = GameModel.GetGraveyard(i);
			if (check.cardSubType == CardSubTypeEnum.Undead && check.CanBeTargetedBy(parent) && check.castCost <= 3) {
				result.Add(check);
			}
		}
		return result;
	}
	
	public override void OnUseAbility() {
		GraveyardListDisplay.CloseGraveyard();
		// summonedAlready is set and the card enters through AddAllyWithoutSummoning. All three
		// health values are forced to 1 before it joins the allies.
		targets[0].summonedAlready = true;
		GameModel.RemoveGraveyard(targets[0]);
		targets[0].curHealth = 1;
		targets[0].maxHealth = 1;
		targets[0].baseHealth = 1;
		GameModel.AddAllyWithoutSummoning(targets[0]);
		targets[0].MakeReadied();
		usedOn = targets[0];
		parent.DecreaseDurability();
		parent.DecreaseDurability();
	}
	
	public override void OnTurnEnd() {
		// Skips the damage if the ally has already left play. usedOn is cleared either way.
		if (usedOn != null && GameModel.AlliesContains(usedOn)) {
			usedOn.Damage(99, 0.5f, GameModel.GetHero(parent), false, false, AttackTypeEnum.None);
		}
		usedOn = null;
	}

}



public class NecromancersShroudCard_Test : TestCase {
	
	ShadowEraCard testCard;

	public NecromancersShroudCard_Test() : base () {}
	
	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(168, CardSet.Fates, 0);
	}
	
	public override void TearDown() {}
	
	[Test]
	public void TestAbilityWithGravebone()
	{
		ShadowEraCard gravebone = new ShadowEraCard(1, 0);
		GameModel.SetHero(gravebone);
		
		GameModel.AddItem(testCard);
		ShadowEraCard ghoul = new ShadowEraCard(41, 0);
		GameModel.AddGraveyard(ghoul);
		GameModel.Cast(testCard);
		testCard.SetTarget(ghoul);
		testCard.OnUseAbility();
		// Durability starts at 3 and the ability spends 2, leaving 1. After EndTurn and two
		// updates, the ghoul is back in the graveyard while the shroud stays in play with
		// durability 1.
		Assert.AreEqual(1, testCard.durability);
		Assert.True(GameModel.AlliesContains(ghoul));
		Assert.AreEqual(1, ghoul.curHealth);

		GameModel.EndTurn();
		GameModel.Update(5);
		GameModel.Update(5);
		Assert.True(GameModel.GraveyardContains(ghoul));
		Assert.True(GameModel.ItemsContains(testCard));
		Assert.AreEqual(1, testCard.durability);
	}
	
}
