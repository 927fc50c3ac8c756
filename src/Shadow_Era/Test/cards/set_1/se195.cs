/*
 * Tests card 195, which brings an ally back from its owner's graveyard when the owner's hero
 * damages the enemy hero in combat. Each test builds heroes, allies, graveyard and items on a new
 * GameModel and calls GameModel.Attack. It then checks ally and graveyard counts, where the
 * recalled card ended up and whether it came back exhausted. The cases cover a plain recall, a
 * graveyard with no card that returns, damage during the opponent's turn, a combination with card
 * 146 and a copy of an ally already in play.
 */
using SharpUnit;
using UnityEngine;
public class se195_Test : TestCase {

  private ShadowEraCard testCard;

  private static int CARD_NUMBER = 195;

  override public void SetUp() {
    GameModel.model = new GameModel();
    testCard = new ShadowEraCard(CARD_NUMBER, Player.ONE);
  }

  override public void TearDown() {
  }

  [Test]
  public void TestSetup() {
    Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
  }

  [Test]
  public void TestReturnAllyFromGraveYardToAlly() {
    ShadowEraCard hero1 = new ShadowEraCard(1, Player.ONE);
    GameModel.SetHero(hero1);
    ShadowEraCard hero2 = new ShadowEraCard(1, Player.TWO);
    GameModel.SetHero(hero2);
    GameModel.AddAlly(new ShadowEraCard(21, Player.TWO));
    GameModel.AddAlly(new ShadowEraCard(21, Player.ONE));
    // Card 162 is added before the ally, so the card added last is the one expected to return.
    GameModel.AddGraveyard(new ShadowEraCard(162, Player.ONE));
    ShadowEraCard ally = new ShadowEraCard(21, Player.ONE);
    GameModel.AddGraveyard(ally);
    GameModel.AddItem(testCard);
    int allyCount = GameModel.AlliesCount();
    int greaveyardCount = GameModel.GraveyardCount();
    // One attack should leave one more ally in play and one fewer card in the graveyard.
    GameModel.Attack(hero1, hero2);
    Assert.AreEqual(allyCount + 1, GameModel.AlliesCount());
    Assert.AreEqual(greaveyardCount - 1, GameModel.GraveyardCount());
    Assert.True(GameModel.AlliesContains(ally));
    Assert.False(GameModel.GraveyardContains(ally));
    // The recalled ally is expected to come back exhausted.
    Assert.True(ally.isExhausted);
    // A second attack is expected to leave both counts as they were after the first.
    GameModel.Attack(hero1, hero2);
    Assert.AreEqual(allyCount + 1, GameModel.AlliesCount());
    Assert.AreEqual(greaveyardCount - 1, GameModel.GraveyardCount());
  }

  [Test]
  public void TestNoReturnAllyFromGraveYardToAlly() {
    ShadowEraCard hero1 = new ShadowEraCard(1, Player.ONE);
    GameModel.SetHero(hero1);
    ShadowEraCard hero2 = new ShadowEraCard(1, Player.TWO);
    GameModel.SetHero(hero2);
    GameModel.AddAlly(new ShadowEraCard(21, Player.TWO));
    GameModel.AddAlly(new ShadowEraCard(21, Player.ONE));
    // The graveyard holds only cards 163 and 162, and the test expects neither to return, so both
    // counts stay unchanged.
    GameModel.AddGraveyard(new ShadowEraCard(163, Player.ONE));
    GameModel.AddGraveyard(new ShadowEraCard(162, Player.ONE));
    GameModel.AddItem(testCard);
    int allyCount = GameModel.AlliesCount();
    int graveyardCount = GameModel.GraveyardCount();
    Assert.AreEqual(allyCount, GameModel.AlliesCount());
    GameModel.Attack(hero1, hero2);
    Assert.AreEqual(allyCount, GameModel.AlliesCount());
    Assert.AreEqual(graveyardCount, GameModel.GraveyardCount());
  }

  [Test]
  public void TestWhenOpponentsTurn() {
    ShadowEraCard hero1 = new ShadowEraCard(1, Player.ONE);
    GameModel.SetHero(hero1);
    GameModel.AddItem(testCard);
    ShadowEraCard ally = new ShadowEraCard(21, Player.ONE);
    GameModel.AddGraveyard(ally);
    ShadowEraCard hero2 = new ShadowEraCard(1, Player.TWO);
    GameModel.SetHero(hero2);
    ShadowEraCard item2 = new ShadowEraCard(191, Player.TWO);
    GameModel.AddItem(item2);
    // Side two's hero attacks side one's hero during side two's turn. Side one's graveyard ally is
    // still expected to come back, so the effect is not limited to the owner's turn.
    GameModel.EndTurn();
    GameModel.Attack(hero2, hero1);
    GameModel.EndTurn();
    // After the turn returns to side one, the recalled ally should be the only ally present, and
    // it should be exhausted.
    Assert.AreEqual(1, GameModel.AlliesCount());
    Assert.True(GameModel.AlliesContains(ally));
    Assert.True(ally.isExhausted);
  }

  [Test]
  public void TestWithPleasureFromPain() {
    ShadowEraCard hero1 = new ShadowEraCard(1, Player.ONE);
    GameModel.SetHero(hero1);
    GameModel.AddItem(testCard);
    ShadowEraCard ally = new ShadowEraCard(21, Player.ONE);
    GameModel.AddGraveyard(ally);
    ShadowEraCard hero2 = new ShadowEraCard(1, Player.TWO);
    GameModel.SetHero(hero2);
    ShadowEraCard item2 = new ShadowEraCard(191, Player.TWO);
    GameModel.AddItem(item2);
    // Card 146 is also equipped on side one, and the recalled ally is expected to gain 1 attack
    // from the two effects together.
    ShadowEraCard deathspeaker = new ShadowEraCard(146, Player.ONE);
    GameModel.AddItem(deathspeaker);
    int oldAttack = ally.attack;
    GameModel.Attack(hero1, hero2);
    Assert.True(GameModel.AlliesContains(ally));
    Assert.AreEqual(oldAttack + 1, ally.attack);
  }

  [Test]
  public void TestUniqueAllies() {
    ShadowEraCard hero1 = new ShadowEraCard(1, Player.ONE);
    GameModel.SetHero(hero1);
    GameModel.AddItem(testCard);
    // Two copies of card 32: one is in play and one in the graveyard. The attack is expected to
    // leave the graveyard copy where it is, with one ally in play.
    ShadowEraCard ally1 = new ShadowEraCard(32, Player.ONE);
    GameModel.AddAlly(ally1);
    ShadowEraCard ally2 = new ShadowEraCard(32, Player.ONE);
    GameModel.AddGraveyard(ally2);
    ShadowEraCard hero2 = new ShadowEraCard(1, Player.TWO);
    GameModel.SetHero(hero2);
    GameModel.Attack(hero1, hero2);
    Assert.AreEqual(1, GameModel.AlliesCount());
    Assert.True(GameModel.GraveyardContains(ally2));
  }
}
