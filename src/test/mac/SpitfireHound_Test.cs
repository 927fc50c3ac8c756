/*
 * SharpUnit test for card 40 of the Fates set that checks the order of its two cast effects. An
 * opposing ally at 4 health gets card 84 of the Fates set attached, which drops it to 3. The
 * tested card then targets that attachment and the ally.
 */
using UnityEngine;
using SharpUnit;

public class SpitfireHound_Test : TestCase {

	ShadowEraCard testCard;

	public SpitfireHound_Test () {}

	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(40, CardSet.Fates);
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown ()
	{}
	
	[Test] public void TestAbilityOrder ()
	{
		ShadowEraCard c = new ShadowEraCard(21, 1);
		GameModel.AddAlly(c);
		c.curHealth = 4;

		ShadowEraCard a = new ShadowEraCard(84, CardSet.Fates);
		GameModel.AddHand(a);

		GameModel.Cast(a);
		GameModel.SetTarget(c);

		Assert.AreEqual(1, c.attachedCards.Count);
		Assert.AreEqual(3, c.curHealth);

		GameModel.Cast(testCard);

		GameModel.SetTarget(a);
		GameModel.SetTarget(c);

		// The attachment is destroyed, and the expected 1 is 4 minus the 3 fire damage, so the
		// attachment's 1-point drop is gone before the damage lands.
		Assert.True(GameModel.GraveyardContains(a));
		Assert.AreEqual(1, c.curHealth);
	}
}
