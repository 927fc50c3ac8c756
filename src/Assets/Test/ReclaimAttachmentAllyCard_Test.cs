/*
 * Checks that casting moves a Warrior attachment from graveyard to hand and puts the ally into
 * play.
 */
using SharpUnit;

public class ReclaimAttachmentAllyCard_Test : TestCase {

	private ShadowEraCard testCard;

	public ReclaimAttachmentAllyCard_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model 	= new GameModel();
		testCard 			= new ShadowEraCard(33, CardSet.Prophecies, 0);
	}
	
	public override void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
		ShadowEraCard weapon = new ShadowEraCard(70, 0);
		GameModel.AddGraveyard(weapon);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// The weapon is set as the target directly, as the graveyard picker would do.
		testCard.SetTarget(weapon);
		testCard.OnCast();
		Assert.True(GameModel.AlliesContains(testCard));
		Assert.False(GameModel.GraveyardContains(weapon));
		Assert.True(GameModel.HandContains(weapon));
	}

}
