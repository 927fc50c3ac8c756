using System.Collections.Generic;
using SharpUnit;

/// <summary>
/// +1 attack to the host ally. At each turn end it goes back to hand if there is room.
/// </summary>
public class ForUnaxio : SpecificCard 
{

	public override void Init()
	{
		parent.cardName = "For Unaxio!";

		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;

		parent.castCost = 1;
	}
	
	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override void StartTargeting()
	{
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		// Recomputes attack now so the +1 shows at once.
		targets[0].UpdateAttack();
	}
	

	
	public override int GetAttackValueChange(ShadowEraCard card)
	{

		if(card != parent.attachedTo) //doesn't effect anyone else, only the ally it's attached to
			return 0;
		
		return 1;
	}
	
	public override void OnTurnEnd()
	{
		
		// With 7 or more cards in hand it stays attached and keeps giving +1, then tries again at
		// the next turn end.
		if(GameModel.HandCount() < 7) { //if hand isn't full
			parent.attachedTo.RemoveAttachedCard(parent, true); //detatch from attached ally, but don't destroy ability card
			GameModel.AddHand(parent); //return ability card to hand
			parent.ResetCard(); //to make sure card's stats and visuals are intact
		}
	}
}
public class ForUnaxio_Test : TestCase
{
	private ShadowEraCard testCard;

	public ForUnaxio_Test() //This empty constructor prevents earlier versions of MonoDevelop from complaining that a construcor is missing
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(91, CardSet.Fates);
		GameModel.AddHand(testCard);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
	}
}
