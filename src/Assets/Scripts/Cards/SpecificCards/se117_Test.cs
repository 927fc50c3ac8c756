/*
 * Tests card 117: its AI score as allies become ready, the +2 attack on the caster's allies, and
 * the block on damage to the hero until the caster's next turn. It also checks that the hero stays
 * unhurt by card 53's ability while the card is in play. SetUp gives each side two deck cards so
 * the tests can call EndTurn repeatedly.
 */
using UnityEngine;
using SharpUnit;

public class se117_Test : TestCase {

	ShadowEraCard testCard;
	
	private static int CARD_NUMBER = 117;

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, 0);

		GameModel.AddDeck(new ShadowEraCard(1, 0));
		GameModel.AddDeck(new ShadowEraCard(1, 0));
		GameModel.AddDeck(new ShadowEraCard(1, 1));
		GameModel.AddDeck(new ShadowEraCard(1, 1));
	}

	public override void TearDown() {}

	[Test]
	public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestAI_ActionScore() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);

		ShadowEraCard enemy = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemy);

		// With no allies the score is -100.
		Assert.AreEqual(-100f, testCard.AI_ActionScore());

		GameModel.SetCurSide(0);
		ShadowEraCard card = new ShadowEraCard(21, 0);
		GameModel.AddAlly(card);
		// A freshly added ally still scores -100, so it does not yet count as ready to attack.
		Assert.AreEqual(-100f, testCard.AI_ActionScore());

		GameModel.EndTurn();
		GameModel.EndTurn();
		// After a full round the single ally counts: 1 * 2 / 3.
		Assert.AreEqual(2f/3f, testCard.AI_ActionScore());

		GameModel.SetCurSide(0);
		ShadowEraCard card2 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(card2);
		GameModel.EndTurn();
		GameModel.EndTurn();
		// Two ready allies: 2 * 2 / 3 = 4/3.
		Assert.AreEqual(4f/3f, testCard.AI_ActionScore());
	}

	[Test]
	public void TestUse() {
		ShadowEraCard hero = new ShadowEraCard(17, 0);
		GameModel.SetHero(hero);
		ShadowEraCard villain = new ShadowEraCard(17, 1);
		GameModel.SetHero(villain);

		ShadowEraCard frostWolfGrunt = new ShadowEraCard(21, 0);
		GameModel.AddAlly(frostWolfGrunt);
		ShadowEraCard enslavedLackey = new ShadowEraCard(26, 0);
		GameModel.AddAlly(enslavedLackey);
		ShadowEraCard villageVolunteer = new ShadowEraCard(47, 1);
		GameModel.AddAlly(villageVolunteer);

		// Base attacks are 3 and 2 on side 0 and 1 on side 1; the hero's 28 drops to 27 from the
		// first attack.
		Assert.AreEqual(3, frostWolfGrunt.attack);
		Assert.AreEqual(2, enslavedLackey.attack);
		Assert.AreEqual(1, villageVolunteer.attack);
		Assert.AreEqual(28, hero.curHealth);

		GameModel.SetCurSide(1);
		GameModel.Attack(villageVolunteer, hero);
		Assert.AreEqual(27, hero.curHealth);
		GameModel.SetCurSide(0);

		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		GameModel.Update(5f);

		// Only side 0's allies gain 2, so 3 becomes 5 and 2 becomes 4, while the side-1 ally stays
		// at 1.
		Assert.AreEqual(5, frostWolfGrunt.attack);
		Assert.AreEqual(4, enslavedLackey.attack);

		GameModel.SetCurSide(1);
		GameModel.Attack(villageVolunteer, hero);
		// The attack on the hero does nothing while the card is in play.
		Assert.AreEqual(27, hero.curHealth);
		GameModel.EndTurn();

		// Ending side 1's turn starts side 0's, which destroys the card and drops every bonus.
		Assert.AreEqual(3, frostWolfGrunt.attack);
		Assert.AreEqual(2, enslavedLackey.attack);
		Assert.AreEqual(1, villageVolunteer.attack);

		// try again after the effect wears off
		GameModel.SetCurSide(1);
		GameModel.Attack(villageVolunteer, hero);
		Assert.AreEqual(26, hero.curHealth);
	}

	[Test]
	public void TestWithThaddeusAbility() {
		ShadowEraCard hero = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero);

		// Adding the card straight to the items is enough to make the hero undamageable; no cast
		// is needed.
		Assert.True(hero.CanBeDamaged(false));

		GameModel.AddItem(testCard);

		Assert.False(hero.CanBeDamaged(false));

		GameModel.EndTurn();

		ShadowEraCard flesh = new ShadowEraCard(53, 1);
		GameModel.AddAlly(flesh);

		flesh.SetTarget(hero);
		flesh.OnUseAbility();

		hero.Update(2f);

		// Card 53's ability is blocked, so the hero stays at full health; after the card is
		// destroyed the same ability costs 2.
		Assert.AreEqual(hero.maxHealth, hero.curHealth);

		testCard.DestroyCard();
		flesh.SetTarget(hero);
		flesh.OnUseAbility();

		hero.Update(2f);
		Assert.AreEqual(hero.maxHealth - 2, hero.curHealth);
	}
}
