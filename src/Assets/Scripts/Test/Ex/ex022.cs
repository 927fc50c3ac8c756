using UnityEngine;
using SharpUnit;

public class ex022_Test : TestCase
{
	ShadowEraCard testCard;
	
	public ex022_Test()
		: base()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(22, CardSet.Prophecies, 0);
	}
	
	public override void TearDown()
	{
	}

	
	
	[Test]
	public void TestAbility()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		GameModel.AddAlly(testCard);
		
		ShadowEraCard weapon = new ShadowEraCard(186, 1);	// Shadow Thorn Whip
		GameModel.AddItem(weapon);
		// Durability starts at 5 so the drop can be measured.
		Assert.AreEqual(5, weapon.durability);
		
		int beginDurability = weapon.durability;
		// One attack that the card survives costs the weapon 2 durability.
		GameModel.Attack(hero, testCard);
		Assert.AreEqual(beginDurability - 2, weapon.durability);	// Durability lowered because it survived
	}
	
	[Test]
	public void TestOnKilled()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		GameModel.AddAlly(testCard);
		
		testCard.curHealth = 1;	// So the hero will kill it.
		ShadowEraCard weapon = new ShadowEraCard(186, 1);	// Shadow Thorn Whip
		GameModel.AddItem(weapon);
		
		GameModel.Attack(hero, testCard);
		// A lethal hit breaks the weapon instead of lowering durability.
		GameModel.Update(20);	// Update for kill delay.
		
		Assert.True(GameModel.GraveyardContains(weapon));	// Weapon is destroyed.
	}
	
	[Test]
	public void TestWithDimensionRipper()
	{
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		GameModel.AddAlly(testCard);
		testCard.curHealth = 1;	// So the hero will kill it.
		
		ShadowEraCard weapon = new ShadowEraCard(182, 1);	// Dimension Ripper
		GameModel.AddItem(weapon);
		
		// Add cards to decks to drag cards from.
		ShadowEraCard enemyCard = new ShadowEraCard(21, 0);	// Squire
		ShadowEraCard card = new ShadowEraCard(22, 1);	// Shadowcrafter
		// Each player has one deck card. When this weapon is destroyed, these cards must land in
		// the hands, so its own destruction effect still runs.
		GameModel.AddDeck(enemyCard);
		GameModel.AddDeck(card);
		
		GameModel.Attack(hero, testCard);
		GameModel.Update(20);	// Update for kill delay.
		
		Assert.True(GameModel.GraveyardContains(weapon));	// Weapon is destroyed.
		Assert.True(card == GameModel.GetHand(0));	// Card is in player's hand
		Assert.True(enemyCard == GameModel.GetEnemyHand(0));	// Enemy card is in enemy's hand
	}
}
