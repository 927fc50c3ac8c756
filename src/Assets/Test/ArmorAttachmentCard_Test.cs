/*
 * Tests the armor attachment: its durability bonus, its protection of the armor from a destroy
 * spell, and how it limits later casts.
 */
using System;
using SharpUnit;

public class ArmorAttachmentCard_Test : TestCase {
	
	private ShadowEraCard testCard;

	public ArmorAttachmentCard_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model 	= new GameModel();
		testCard 			= new ShadowEraCard(34, CardSet.Prophecies, 0);
	}
	
	public override void TearDown()
	{
	}

	[Test]
	public void TestUse()
	{
		// Armor1 below is played without the attachment, as a control: the same spell sends it to
		// the graveyard.
		ShadowEraCard opponent	 = new ShadowEraCard(44, 1);
		GameModel.AddAlly(opponent);
		GameModel.SetCurSide(0);

		ShadowEraCard hero 		= new ShadowEraCard(3, 0);
		GameModel.SetHero(hero);
		ShadowEraCard armor1	= new ShadowEraCard(163, 0);
		GameModel.AddHand(armor1);
		GameModel.Cast(armor1);

		GameModel.EndTurn();
		ShadowEraCard spellCast1 = new ShadowEraCard(64, 1);
		spellCast1.SetTarget(armor1);
		spellCast1.OnCast();
		armor1.Update(5);
		Assert.True(GameModel.GraveyardContains(armor1));
		GameModel.Attack(opponent, hero);
		opponent.Update(5);
		hero.Update(5);
		// The opponent's attack leaves the hero at maxHealth - 1.
		Assert.AreEqual(hero.maxHealth-1, hero.curHealth);
		GameModel.EndTurn();
		ShadowEraCard armor2	 = new ShadowEraCard(163, 0);
		GameModel.AddHand(armor2);
		GameModel.Cast(armor2);
		int durability = armor2.durability;
		// SetTarget and OnCast are called directly, which feeds targets[0] and skips
		// GameModel.Cast.
		testCard.SetTarget(armor2);
		testCard.OnCast();
		hero.Update(5);
		testCard.Update(5);
		Assert.AreEqual(durability+1, armor2.durability);
		GameModel.EndTurn();
		ShadowEraCard spell2 = new ShadowEraCard(64, 1);
		spell2.SetTarget(armor2);
		spell2.OnCast();
		armor2.Update(5);
		// Unlike armor1, armor2 stays out of the graveyard because CheckCanItemBeDestroyed refuses
		// its destruction.
		Assert.False(GameModel.GraveyardContains(armor2));
	}

	[Test]
	public void TestMultipleArmors()
	{
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));
		ShadowEraCard armor1 			 = new ShadowEraCard(139, CardSet.Prophecies, 0);
		GameModel.AddHand(armor1);
		GameModel.Cast(armor1);
		ShadowEraCard anotherRothemsVisage = new ShadowEraCard(139, CardSet.Prophecies, 0);		
		GameModel.AddHand(anotherRothemsVisage);
		// Before the attachment, the second copy can be cast.
		Assert.True(anotherRothemsVisage.CanCast());
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(armor1);
		testCard.OnCast();
		Assert.AreEqual(1, armor1.attachedCards.Count);
		// After the attachment is placed on armor1, the second copy can no longer be cast.
		Assert.False(anotherRothemsVisage.CanCast());
	}

	[Test]
	public void TestWithRothemsVisage()
	{
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));
		ShadowEraCard armor1 			  = new ShadowEraCard(139, CardSet.Prophecies, 0);
		GameModel.AddHand(armor1);
		GameModel.Cast(armor1);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		testCard.SetTarget(armor1);
		testCard.OnCast();
		Assert.AreEqual(1, armor1.attachedCards.Count);

		ShadowEraCard enemyAlly = new ShadowEraCard(21, 1);
		GameModel.AddAlly(enemyAlly);
		// Health 1 lets the friendly ally's attack kill the enemy ally.
		enemyAlly.curHealth = 1;

		ShadowEraCard ally = new ShadowEraCard(21, 0);
		GameModel.AddAlly(ally);
		GameModel.Attack(ally, enemyAlly);
		GameModel.Update(2);
		GameModel.Update(2);
		// The attachment survives the combat: armor1 still holds one card and testCard is not in
		// the graveyard.
		Assert.AreEqual(1, armor1.attachedCards.Count);
		Assert.False(GameModel.GraveyardContains(testCard));
	}
}
