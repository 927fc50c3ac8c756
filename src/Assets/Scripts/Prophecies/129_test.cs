using SharpUnit;
using UnityEngine;

public class ResourceOnTurnEndItem_Test : TestCase
{
	private ShadowEraCard testCard;

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(129, CardSet.Prophecies, 0);
	}

	public override void TearDown()
	{
	}
	[Test]
	public void TestUse()
	{
        GameModel.SetCurSide(0);
        Assert.AreEqual(0, GameModel.ResourcesCount());
        Assert.AreEqual(0, GameModel.ItemsCount());

        GameModel.AddHand(testCard); //give user the card so it can be cast;
        // No resources are in play to pay the cost of 3, so the item is put in play by calling
        // OnCast directly.
        testCard.OnCast();//need this

        Assert.AreEqual(1, GameModel.ItemsCount());
        GameModel.EndTurn();
        GameModel.SetCurSide(0);
        Assert.AreEqual(1, GameModel.ResourcesCount());
        // Two more turn ends must not add a second resource, because used is already set.
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(1, GameModel.ResourcesCount());//no one deleted it

        //now lets test resources being destroyed after the Item has been destroyed
        ShadowEraCard ali = new ShadowEraCard(159, 0);
        GameModel.AddHand(ali);
        ali.SetTarget(testCard);
        // Destroying the item with card 159 must take away the resource it created.
        ali.OnCast();
        Assert.AreEqual(0, GameModel.ResourcesCount());
    }
}
