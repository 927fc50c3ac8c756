using System;
using System.Linq;
using Xunit;

// Cards play by their own rules in a match: each card number finds its own script.
[Collection("engine")]
public class CardScriptsTest
{
	/// <summary>
	/// Every call starts from a fresh engine loop and model, with two heroes and five resources,
	/// and with side 0 to play. It returns the hero that the spells target.
	/// </summary>
	static ShadowEraCard NewMatch()
	{
		UnityEngine.EngineLoop.Reset();
		GameModel.model = new GameModel();
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));
		for (int i = 0; i < 5; i++)
			GameModel.AddResource(new ShadowEraCard(0, 0));
		GameModel.SetCurSide(0);
		return GameModel.GetEnemyHero();
	}

	/// <summary>
	/// The card goes into the hand before it is cast, and the targets are set in the order given.
	/// Update(10f) advances the model so that the cast resolves before the caller's asserts.
	/// </summary>
	static void CastOn(ShadowEraCard card, params ShadowEraCard[] targets)
	{
		GameModel.AddHand(card);
		GameModel.Cast(card);
		foreach (ShadowEraCard target in targets)
			GameModel.SetTarget(target);
		GameModel.Update(10f);
	}

	[Fact]
	public void EveryCardNumberCreatesItsOwnScript()
	{
		// These are the card numbers whose script is the plain SpecificCard fallback. Assert.Empty
		// names each of them when it fails.
		var fallbacks = Enum.GetValues(typeof(CardsEnum)).Cast<CardsEnum>()
			.Where(card => new ShadowEraCard((int)card).cardScript.GetType() == typeof(SpecificCard))
			.ToList();
		Assert.Empty(fallbacks);
	}

	[Fact]
	public void ACardOfEachSetPlaysByItsScript()
	{
		// Crystals: Fireball deals 4 fire damage to its target
		ShadowEraCard enemyHero = NewMatch();
		CastOn(new ShadowEraCard(71, CardSet.Crystals), enemyHero);
		Assert.Equal(enemyHero.maxHealth - 4, enemyHero.curHealth);

		// Prophecies: Static Shock deals 1 to two different enemies
		enemyHero = NewMatch();
		ShadowEraCard enemyAlly = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemyAlly);
		CastOn(new ShadowEraCard(47, CardSet.Prophecies), enemyHero, enemyAlly);
		Assert.Equal(enemyHero.maxHealth - 1, enemyHero.curHealth);
		Assert.Equal(enemyAlly.maxHealth - 1, enemyAlly.curHealth);

		// Fates: Embers of the Just attaches to an enemy ally and sets it on fire
		NewMatch();
		enemyAlly = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemyAlly);
		ShadowEraCard embers = new ShadowEraCard(94, CardSet.Fates);
		CastOn(embers, enemyAlly);
		Assert.True(enemyAlly.isOnFire);
		Assert.Same(enemyAlly, embers.attachedTo);
	}
}
