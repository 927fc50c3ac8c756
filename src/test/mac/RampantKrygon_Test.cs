/*
 * SharpUnit tests for card 46 of the Fates set, with heroes set for both sides and the card in
 * hand. TestWithLowHealthAlly brings an opposing ally to 1 health and expects the ability's health
 * loss to send it to the graveyard. TestWithBanish has the other side cast card 64 of the
 * Prophecies set on it after EndTurn and expects it to end up in the deck.
 */
using UnityEngine;
using SharpUnit;

public class RampantKrygon_Test : TestCase {
	
	ShadowEraCard testCard;
	
	public RampantKrygon_Test () {}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(46, CardSet.Fates);
		GameModel.AddHand(testCard);
		GameModel.SetHero(new ShadowEraCard(1));
		GameModel.SetHero(new ShadowEraCard(1, 1));
	}
	
	public override void TearDown ()
	{}
	
	[Test] public void TestWithLowHealthAlly ()
	{
		ShadowEraCard control = new ShadowEraCard(21, 1);
		GameModel.AddAlly(control);

		// Damage of curHealth - 1 leaves exactly 1 health; for example, 3 health takes 2 damage.
		control.Damage(control.curHealth-1);
		control.Update(5f);
		Assert.AreEqual(1, control.curHealth);

		GameModel.Cast(testCard);
		testCard.SetExhausted(false);

		GameModel.Cast(testCard);
		testCard.SetTarget(control);
		testCard.OnUseAbility();
		control.Update(5f);
		
		Assert.True(GameModel.GraveyardContains(control));
	}

	[Test] public void TestWithBanish ()
	{
		GameModel.Cast(testCard);

		ShadowEraCard b = new ShadowEraCard(64, CardSet.Prophecies, 1);
		GameModel.AddHand(b);

		GameModel.EndTurn();
		GameModel.Cast(b);
		b.SetTarget(testCard);
		b.OnCast();

		Assert.True(GameModel.DeckContains(testCard));
	}
}
