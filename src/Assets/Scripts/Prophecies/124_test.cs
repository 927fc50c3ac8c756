/*
 * Checks that casting card 124 stops the hero from using abilities, because the card's
 * CheckCanUseAbilities returns false for any Hero-type card.
 */
using SharpUnit;
using UnityEngine;
using System.Linq;

public class DelayedStrikeCard_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(124, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}
	[Test]
	public void TestAbility()
	{
		GameModel.AddHand(testCard); //give user the card so it can be cast;
		ShadowEraCard hero = new ShadowEraCard(5, 0);
		GameModel.SetHero(hero);
		hero.shadowEnergy = 10;
		GameModel.AddAlly(new ShadowEraCard(21, 0));//make an Ally
		Assert.True(hero.CanUseAbility());

		// Cast puts the card into items, where its Hero check now applies to this hero.
		GameModel.Cast(testCard);

		Assert.False(hero.CanUseAbility());
	}
}
