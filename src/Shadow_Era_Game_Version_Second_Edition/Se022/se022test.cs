/*
 * Tests the Ambush ally. Dealing its 2 attack to a 4-health enemy leaves 2, and CheckHasAmbush
 * reports true. When it attacks an enemy hero whose side holds item 186, it keeps full health and
 * stays on the board.
 */
using SharpUnit;

public class se022_Test : TestCase
{
  private static int CARD_NUMBER = 22;

  private ShadowEraCard testCard;

  public override void SetUp()
  {
    GameModel.model = new GameModel();

    testCard = new ShadowEraCard(CARD_NUMBER, 0);
  }

  public override void TearDown()
  {
  }

  [Test]
  public void TestEnemyDefend()
  {
    ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
    
    // The enemy is not placed on the board, so only the damage arithmetic 4 - 2 is checked.
    enemyCard.Damage(testCard.attack,0, testCard);
    
    Assert.AreEqual(2, enemyCard.curHealth);
    Assert.True(GameModel.CheckHasAmbush(testCard));
  }

  [Test]
  public void TestWithAmbush()
  {
    GameModel.AddAlly(testCard);
    
    ShadowEraCard testHero = new ShadowEraCard(1, 1);
    GameModel.SetHero(testHero);
    
    ShadowEraCard testItem = new ShadowEraCard(186, 1);
    GameModel.AddItem(testItem);
    
    // Afterwards, full health and a place among the allies show that nothing struck back.
    GameModel.Attack(testCard, testHero);
    
    Assert.AreEqual(testCard.maxHealth, testCard.curHealth);
    Assert.True(GameModel.AlliesContains(testCard));
    Assert.False(GameModel.GraveyardContains(testCard));
    
  }
}
