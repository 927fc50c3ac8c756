/*
 * Checks that casting the card with a chosen Valnotec hand card puts both into play and leaves the
 * third card in hand, both on its own and with item 190 in play. With item 190, both new allies
 * must also have a frozen countdown.
 */
using UnityEngine;
using SharpUnit;

public class PackTacticsCard_Test : TestCase
{
	private ShadowEraCard testCard;
	public PackTacticsCard_Test() : base()
	{
	}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(90, CardSet.Prophecies);
	}
	
	public override void TearDown ()
	{
		
	}

	[Test]
	public void TestAbility()
	{
		GameModel.AddHand(testCard);
		
		ShadowEraCard owlBabe = new ShadowEraCard(49, 0);
		GameModel.AddHand(owlBabe);
		ShadowEraCard wolfCub = new ShadowEraCard(21, 0);
		GameModel.AddHand(wolfCub);
		
		GameModel.Cast(testCard);
		testCard.SetTarget(owlBabe);
		
		// OnCast is called directly after SetTarget, so the chosen card is the first entry in
		// targets.
		testCard.OnCast();
		
		Assert.AreEqual(2, GameModel.AlliesCount());
		// Of the three hand cards, testCard and owlBabe leave; only wolfCub stays.
		Assert.AreEqual(1, GameModel.HandCount());
	}

	[Test]
	public void TestWithVoiceOfWinter()
	{
		GameModel.AddHand(testCard);
		
		ShadowEraCard owlBabe = new ShadowEraCard(49, 0);
		GameModel.AddHand(owlBabe);
		ShadowEraCard wolfCub = new ShadowEraCard(21, 0);
		GameModel.AddHand(wolfCub);
		
		ShadowEraCard vow = new ShadowEraCard(190, 0);
		GameModel.AddItem(vow);
		
		GameModel.Cast(testCard);
		testCard.SetTarget(owlBabe);
		
		testCard.OnCast();
		
		Assert.AreEqual(2, GameModel.AlliesCount());
		Assert.AreEqual(1, GameModel.HandCount());
		// With item 190 in play, both the cast card and the card brought along must end up with
		// frozenCountdown above 0.
		Assert.True(testCard.frozenCountdown>0f);
		Assert.True(owlBabe.frozenCountdown>0f);
		
	}
}
