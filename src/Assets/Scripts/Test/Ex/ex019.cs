/*
 * Tests for Prophecies card 19, whose attack should follow damage taken. After an attack by card
 * 22, its attack must rise by the attacker's attack. Casting card 128 adds 2 attack, and that
 * bonus vanishes when card 128 is destroyed. With Breastplate of Vitality and Ghostmaker in play,
 * a hero attack must return it from the graveyard with 3 health and 5 attack.
 */
using UnityEngine;
using SharpUnit;

public class ex019_Test : TestCase
{
	ShadowEraCard testCard;
	
	public ex019_Test()
		: base()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(19, CardSet.Prophecies, 0);
	}
	
	public override void TearDown()
	{
	}

	
	
	[Test]
	public void TestAttackIncreaseByDamage()
	{
		GameModel.AddAlly(testCard);
		int beginAttack = testCard.attack;

		ShadowEraCard ally = new ShadowEraCard(22, 1);
		GameModel.AddAlly(ally);
		GameModel.Attack(ally, testCard);
		
		// Gaining exactly the attacker's attack ties each point of damage taken to one point of
		// attack.
		Assert.AreEqual(beginAttack + ally.attack, testCard.attack);
	}
	
	[Test]
	public void TestWithShardOfPower()
	{
		GameModel.AddAlly(testCard);
		int beginAttack = testCard.attack;

		ShadowEraCard shard = new ShadowEraCard(128, 0);
		GameModel.AddHand(shard);
		GameModel.Cast(shard);
		Assert.AreEqual(beginAttack + 2, testCard.attack);
		
		// Damage(99) destroys the shard, so the attack must fall back to its starting value.
		shard.Damage(99);
		Assert.AreEqual(beginAttack, testCard.attack);
	}
	
	[Test]
	public void TestWithBreastplateOfVitalityAndGhostmaker()
	{
		ShadowEraCard hero0 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero0);
		ShadowEraCard hero1 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero1);
		
		GameModel.AddGraveyard(testCard);
		ShadowEraCard breastplate = new ShadowEraCard(134, CardSet.Prophecies, 0);	// Breastplate of Vitality
		GameModel.AddItem(breastplate);
		ShadowEraCard ghostmaker = new ShadowEraCard(195, 0);	// Ghostmaker
		GameModel.AddItem(ghostmaker);

		GameModel.Attack(hero0, hero1);
		
		// Card is back in play and has both buffs still
		Assert.True(GameModel.AlliesContains(testCard));
		Assert.AreEqual(3, testCard.curHealth);
		Assert.AreEqual(5, testCard.attack);
	}
}
