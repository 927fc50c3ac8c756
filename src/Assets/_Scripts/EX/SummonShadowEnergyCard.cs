/*
 * Implements a 3/3 ally that acts when it is summoned itself. Each hero gains 1 shadow energy, and
 * the opposing hero takes 1 damage credited to this card. If the card's summonedAlready flag is
 * set, it also gains +2 base attack and +1 health. The second test kills the card, brings it back
 * from the graveyard with hero 16's ability, and expects the bonus to apply.
 */
using UnityEngine;
using SharpUnit;

public class SummonShadowEnergyCard : SpecificCard
{
	public SummonShadowEnergyCard()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		
		parent.attack = 3;
		parent.maxHealth = 3;
	}
	
	public override void OnSummoned(ShadowEraCard card)
	{
		// Summons of other cards are ignored.
		if(card != parent)
			return;
		
		// shadow energy gain a player
		GameModel.GetHero(parent.ownerSide).SetShadowEnergy(GameModel.GetHero(parent.ownerSide).shadowEnergy + 1);
		// 1 - ownerSide picks the other side, which depends on sides being numbered 0 and 1.
		ShadowEraCard enemyHero = GameModel.GetHero(1-parent.ownerSide);
		
		// gain shadow energy and take damage
		enemyHero.SetShadowEnergy(enemyHero.shadowEnergy + 1);
		enemyHero.Damage(1, 0.0f, parent);

		// On a repeat summon the bonus turns the 3/3 into a 5/4 (3+2 attack, 3+1 max health), as
		// TestReturnedFromGraveyard expects.
		if (parent.summonedAlready)
		{
			// gain +2/+1 if already summoned
			parent.GainBaseAttack (2);
			parent.GainHealth (1);
		}
	}
}

public class SummonShadowEnergyCard_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public SummonShadowEnergyCard_Test ()
	{
	}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(46, CardSet.Prophecies);
	}
	
	public override void TearDown ()
	{
	}
	
	[Test]
	public void TestOnSummoned()
	{
		ShadowEraCard my = new ShadowEraCard(1);
		GameModel.SetHero(my);
		int myShadow = my.shadowEnergy;
		
		ShadowEraCard enemy = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemy);
		int enemyShadow = enemy.shadowEnergy;
		int enemyHealth = enemy.curHealth;
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		Assert.AreEqual(myShadow+1, my.shadowEnergy);
		Assert.AreEqual(enemyShadow+1, enemy.shadowEnergy);
		Assert.AreEqual(enemyHealth-1, enemy.curHealth);

		Assert.AreEqual(3, testCard.attack);
		Assert.AreEqual(3, testCard.maxHealth);
	}

	[Test]
	public void TestReturnedFromGraveyard()
	{
		ShadowEraCard my = new ShadowEraCard(16);
		GameModel.SetHero(my);
		// Sets shadow energy to 10 so the hero has energy for the ability used below.
		my.shadowEnergy = 10;

		ShadowEraCard enemy = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemy);

		// card in play
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		testCard.Damage (99);
		// The graveyard check comes after this Update call.
		testCard.Update (2.0f);

		Assert.True(GameModel.GraveyardContains(testCard));

		GameModel.Cast(my);
		my.SetTarget(testCard);
		my.OnUseAbility();
		
		Assert.True(GameModel.AlliesContains(testCard));

		// bonuses back
		Assert.AreEqual(5, testCard.attack);
		Assert.AreEqual(4, testCard.maxHealth);
	}
}
