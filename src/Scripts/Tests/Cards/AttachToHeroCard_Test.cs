/*
 * Checks that card 55 attaches to side 0's hero when cast, then draws for its owner whenever an
 * allied Item is destroyed. Both sides get a hero and three deck cards, so draws have cards to
 * take and a draw for the wrong side would show.
 */
using UnityEngine;
using SharpUnit;

public class AttachToHeroCard_Test : TestCase
{
    
	ShadowEraCard testCard;
    
    public AttachToHeroCard_Test()
    {
		
    }
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		this.testCard = new ShadowEraCard(55, CardSet.Prophecies);
	}
	
	public override void TearDown(){
		
	}
	
	[Test]
    public void TestDraw()
    {
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);
		
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		
		GameModel.AddDeck( new ShadowEraCard(21, 1));
		GameModel.AddDeck( new ShadowEraCard(21, 1));
		GameModel.AddDeck( new ShadowEraCard(21, 1));
		
		GameModel.AddHand(this.testCard);
		
		GameModel.Cast(this.testCard);
		
		Assert.AreEqual( 1, hero1.attachedCards.Count );
		
		// Destroying boulder, an item on side 0, should draw one card through OnDestroyed.
		ShadowEraCard boulder = new ShadowEraCard(63, 0);
		GameModel.AddItem(boulder);
		boulder.Damage(99);
		boulder.Update(5);
		
		Assert.AreEqual(1, GameModel.HandCount());
		
		// bow is destroyed without an Update call and the hand still grows to 2, so the draw
		// happens on damage. Side 1's hand stays empty, so only the owner draws.
		ShadowEraCard bow = new ShadowEraCard(85, 0);
		GameModel.AddItem(bow);
		bow.Damage(99);
		Assert.AreEqual(2, GameModel.HandCount());
		
		Assert.AreEqual(0, GameModel.EnemyHandCount());
		
	}
	
	[Test]
	public void TestWithSnareTrap(){
		ShadowEraCard hero1 = new ShadowEraCard(1, 0);
		GameModel.SetHero(hero1);
		ShadowEraCard hero2 = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero2);
		
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		GameModel.AddDeck( new ShadowEraCard(21, 0));
		
		GameModel.AddDeck( new ShadowEraCard(21, 1));
		GameModel.AddDeck( new ShadowEraCard(21, 1));
		GameModel.AddDeck( new ShadowEraCard(21, 1));
		
		GameModel.AddHand(this.testCard);
		
		GameModel.Cast(this.testCard);
		
		Assert.AreEqual( 1, hero1.attachedCards.Count );
		
		
		// The trap is placed before the turn ends so that side 1's cast on the next turn meets it.
		// The assertions expect EnemyHandCount and AlliesCount both to be 0 afterwards.
		ShadowEraCard trap = new ShadowEraCard(52, CardSet.Prophecies);
		GameModel.AddItem(trap);
		
		GameModel.EndTurn();

		ShadowEraCard snake = new ShadowEraCard(21, 1);
		GameModel.AddHand(snake);
		GameModel.Cast(snake);
		
		Assert.AreEqual(0, GameModel.EnemyHandCount());
		Assert.AreEqual(0, GameModel.AlliesCount());
		
	}
	
}
