/// <summary>
/// A Mage support costing 4 that stays in play as an item once cast. It calls BenefitFromHaste(0)
/// on each card summoned for its owner's side and destroys itself on the third OnTurnStart call.
/// </summary>
public class HasteTotemCard : SpecificCard
{
	
	int turnCountdown;
	
	public HasteTotemCard()
	{
	}
	
	override public void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		
		parent.castCost = 4;
	}
	
	override public void OnCast()
	{
		GameModel.AddItem( parent );
	}
	
	override public void OnSummoned(ShadowEraCard obj)
	{	
		// Cards summoned for the other side get no haste.
		if (obj.ownerSide != parent.ownerSide)
			return;
		obj.BenefitFromHaste(0);
	}
	
	override public float AI_ActionScore()
	{	
		if (CanCast())
			return 10.0f;
		return -10.0f;
	}
	
	override public bool CanCast()
	{
		for (int i = 0; i < GameModel.ItemsCount(); ++i)
		{
			// Any item with card number 77 and set 0 blocks casting. The test builds this card
			// from 77, so only one totem can be in play at a time.
			if (GameModel.GetItem(i).cardNumber == 77 && GameModel.GetItem(i).cardSet == 0)
				return false;
		}
		return true;
	}
	
	override public void OnTurnStart()
	{
		// turnCountdown starts at 0, so the first and second calls only count, and the third
		// reaches 3 and destroys the card.
		turnCountdown += 1;
		if (turnCountdown == 3)
			parent.DestroyCard();
	}
}
