/*
 * Tests that the hero's untargeted ability gives two friendly allies 1 more attack and the Fire
 * attack type and gives an enemy ally 1 less attack while it keeps Sword. It also checks that the
 * effect still holds after one EndTurn and is gone after a second one, when the friendly allies
 * show their own types again.
 */
using UnityEngine;
using SharpUnit;

public class sf007_Test : SharpUnit.TestCase
{
	ShadowEraCard testCard;
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(7, CardSet.Fates, 0);
		GameModel.SetHero(testCard);
	}
	
	public override void TearDown()
	{

	}
	
	
	[Test]
	public void TestAbility()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(1, 1);
		GameModel.SetHero(enemyHero);

		ShadowEraCard ally = new ShadowEraCard(21, 0);
		ShadowEraCard ally2 = new ShadowEraCard(43, CardSet.Fates, 0);
		
		ShadowEraCard enemyAlly = new ShadowEraCard(22, 1);
		
		GameModel.AddAlly(ally);
		GameModel.AddAlly(ally2);
		GameModel.AddAlly(enemyAlly);
		
		GameModel.Cast(testCard);
		testCard.OnUseAbility();
		// The status is refreshed before the first asserts read attack and type.
		GameModel.RefreshStatus();
		Assert.AreEqual(ally.baseAttack+1, ally.attack);
		Assert.AreEqual(ally2.baseAttack+1, ally2.attack);
		Assert.AreEqual(enemyAlly.baseAttack-1, enemyAlly.attack);
		
		Assert.True(ally.attackType == AttackTypeEnum.Fire);
		Assert.True(ally2.attackType == AttackTypeEnum.Fire);
		Assert.True(enemyAlly.attackType == AttackTypeEnum.Sword);
		
		GameModel.EndTurn();
		
		// After one EndTurn every value is unchanged.
		Assert.AreEqual(ally.baseAttack+1, ally.attack);
		Assert.AreEqual(ally2.baseAttack+1, ally2.attack);
		Assert.AreEqual(enemyAlly.baseAttack-1, enemyAlly.attack);
		
		Assert.True(ally.attackType == AttackTypeEnum.Fire);
		Assert.True(ally2.attackType == AttackTypeEnum.Fire);
		Assert.True(enemyAlly.attackType == AttackTypeEnum.Sword);
		
		GameModel.EndTurn();
		
		// After the second EndTurn each attack equals its base attack again.
		Assert.AreEqual(ally.baseAttack, ally.attack);
		Assert.AreEqual(ally2.baseAttack, ally2.attack);
		Assert.AreEqual(enemyAlly.baseAttack, enemyAlly.attack);
		
		// Only the friendly allies' types are checked at this point.
		Assert.True(ally.attackType == AttackTypeEnum.Sword);
		Assert.True(ally2.attackType == AttackTypeEnum.Ice);
	}
}
