/*
 * Tests card 97 against a fresh GameModel that SetUp creates for every test. In the first test,
 * after the card is cast on an ally, a first attack leaves the ally at 2 health. Card 71's cast
 * and the attacker's ability then leave it at 2, and only after the card's OnTurnStart does
 * another attack bring it to 0. The second test checks that a hero under the card cannot be
 * damaged, while the hero's armor still loses durability on each attack.
 */
using UnityEngine;
using SharpUnit;

public class se097_Test : TestCase {
	private ShadowEraCard testCard;

	private static int CARD_NUMBER = 97;
	
	public override void SetUp() {
		GameModel.model = new GameModel();

		testCard = new ShadowEraCard(CARD_NUMBER, 0);;
	}
	
	public override void TearDown() {
	}

	/**
	 Test that this card defaults correctly
	 **/
	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TargetGetAttackedBySpellAndPhysical() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);

		ShadowEraCard ally1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally1);
		
		ShadowEraCard ally = new ShadowEraCard(22, 0);
		GameModel.AddAlly(ally);
		
		ShadowEraCard card2 = new ShadowEraCard(71, 0);
		GameModel.AddItem(card2);
		
		GameModel.AddItem(testCard);
		
		testCard.SetTarget(ally);
		testCard.OnCast();
		
		// Advances the ally by 5 seconds so that timed effects finish before the next check.
		ally.Update(5f);
		
		GameModel.Attack(ally1, ally);
		
		Assert.AreEqual(2, ally.curHealth);
		
		card2.SetTarget(ally);
		card2.OnCast();
		
		ally.Update(5f);
		
		Assert.AreEqual(2, ally.curHealth);
		
		ally1.SetTarget(ally);
		ally1.OnUseAbility();
		
		ally.Update(5f);
		
		Assert.AreEqual(2, ally.curHealth);
		
		testCard.OnTurnStart();
		
		GameModel.Attack(ally1, ally);
		
		Assert.AreEqual(0, ally.curHealth);
	}

	[Test]
	public void TestWithArmor() {
		// setup
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);
		
		ShadowEraCard card = new ShadowEraCard(164, 0);
		GameModel.AddItem(card);

		// Durability is read after AddItem, so both asserts measure from the armor's starting
		// value. Each attack costs 1, including the second one after CanBeDamaged has turned
		// false.
		int durability = card.durability;

		Assert.True(GameModel.GetArmor(hero) == card);
		
		ShadowEraCard ally1 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(ally1);

		GameModel.Attack(ally1, hero);

		Assert.AreEqual(durability-1, card.durability);
		
		testCard.SetTarget(hero);
		testCard.OnCast();

		Assert.False(hero.CanBeDamaged());

		GameModel.Attack(ally1, hero);

		Assert.AreEqual(durability-2, card.durability);
	}
}
