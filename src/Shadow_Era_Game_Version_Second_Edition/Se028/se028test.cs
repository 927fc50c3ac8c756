/*
 * Tests the attack-boost ally's two passives. A non-combat hit from enemy card 71 costs it 3
 * health. An enemy ally's combat damage lands in full. Its attack rises by 1 once its side reaches
 * three allies and drops back when one of them dies.
 */
using SharpUnit;

public class se028_Test : TestCase
{
  private static int CARD_NUMBER = 28;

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
  public void TestSetup()
  {
    Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
  }

  [Test]
  public void AbiliyAttack()
  {
    ShadowEraCard enemyCard = new ShadowEraCard(71, 1);
    GameModel.AddAlly(testCard);

    enemyCard.SetTarget(testCard);
    enemyCard.OnCast();

    // The ability hit is reduced by 1, leaving a loss of 3.
    Assert.AreEqual(testCard.maxHealth - 3, testCard.curHealth);
  }

  [Test]
  public void AllyAttack()
  {
    ShadowEraCard enemyCard = new ShadowEraCard(21, 1);
    GameModel.AddAlly(enemyCard);
    GameModel.AddAlly(testCard);
    testCard.curHealth = 10;
    testCard.maxHealth = 10;

    GameModel.Attack(testCard, enemyCard);

    // Combat damage gets no reduction, so the loss equals the enemy's attack.
    Assert.AreEqual(testCard.maxHealth - enemyCard.attack, testCard.curHealth);
  }

  [Test]
  public void TestAttackIncrease()
  {
    GameModel.AddAlly(testCard);
    int initAttack = testCard.attack;

    ShadowEraCard addCard = new ShadowEraCard(21, 0);
    GameModel.AddAlly(addCard);

    // Two allies are below the threshold of 3, so there is no boost yet.
    Assert.AreEqual(initAttack, testCard.attack);

    ShadowEraCard addCard2 = new ShadowEraCard(28, 0);

    GameModel.AddAlly(addCard2);

    // The third ally reaches 3, and both copies of card 28 get +1.
    Assert.AreEqual(initAttack + 1, testCard.attack);
    Assert.AreEqual(initAttack + 1, addCard2.attack);

    addCard.Damage(99);
    addCard.Update(2);

    // After the kill, two allies remain and both boosts are gone.
    Assert.AreEqual(initAttack, testCard.attack);
    Assert.AreEqual(initAttack, addCard2.attack);
  }
}
