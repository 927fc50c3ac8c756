/*
 * Human artifact with 4 durability. Its 1-cost ability draws a card for its owner and uses one
 * durability. The ability is allowed only in a turn where arcane damage was dealt to the enemy, a
 * flag read from shared game data. The test case checks that the flag turns on after an ally
 * attack and is off again two turn ends later.
 */
using UnityEngine;

using SharpUnit; 

public class ScripturesOfTheRighteous : SpecificCard {

	public override void Init(){
		parent.cardName = "Scriptures of the Righteous";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
		// Each use subtracts one durability through DecreaseDurability, starting from 4.
		parent.usesDurability = true;
		parent.durability = 4;
	}

	public override bool CanCast(){
		return CanCastOnlyOneItem ();
	}
	
	public override int AbilityCost(){
		return 1;
	}

	public override bool CanUseAbility(){
		// The flag lives in gameData, so the ability becomes usable only after arcane damage to
		// the enemy in the current turn, whatever dealt it.
		return GameModel.gameData.arcaneDamageWasDealtToEnemyThisTurn;
	}

	public override void OnUseAbility(){
		GameModel.Draw(parent.ownerSide);
		parent.DecreaseDurability();
	}
}

public class ScripturesOfTheRighteous_Test : TestCase
{
	ShadowEraCard testCard;

	public override void SetUp ()
	{
		GameModel.model = new GameModel ();

		testCard = new ShadowEraCard(134, CardSet.Fates);
	}
	
	public override void TearDown ()
	{
		
	}

	[Test]
	public void TestAbility(){
		// Sets up two heroes and four deck cards before the item enters play.
		ShadowEraCard hero = new ShadowEraCard(1,0);
		GameModel.SetHero(hero);
		ShadowEraCard hero2 = new ShadowEraCard(1,1);
		GameModel.SetHero(hero2);
		GameModel.AddDeck(new ShadowEraCard(21,0));
		GameModel.AddDeck(new ShadowEraCard(21,0));
		GameModel.AddDeck(new ShadowEraCard(21,1));
		GameModel.AddDeck(new ShadowEraCard(21,1));
		
		GameModel.AddItem (testCard);
		
		// No arcane damage has been dealt yet, so the ability is unavailable.
		Assert.False (testCard.CanUseAbility ());
		
		ShadowEraCard c1 = new ShadowEraCard (95, CardSet.Fates);
		GameModel.AddAlly (c1);
		
		GameModel.Attack (c1, hero2);
		// The attack takes 3 from the enemy hero and turns the flag on.
		Assert.AreEqual (hero2.maxHealth - 3, hero2.curHealth);
		Assert.True(testCard.CanUseAbility());
		
		GameModel.EndTurn ();
		
		ShadowEraCard dark = new ShadowEraCard (178, CardSet.Fates,1);
		GameModel.AddItem (dark);
		
		GameModel.EndTurn ();
		// After two EndTurn calls the flag is off again.
		Assert.False (testCard.CanUseAbility ());

		GameModel.Attack (c1, hero2);
		// A second attack again deals 3, and the test expects the flag to stay off with the other
		// item in play.
		Assert.AreEqual (hero2.maxHealth - 3, hero2.curHealth);
		Assert.False (testCard.CanUseAbility ());
	}
}
