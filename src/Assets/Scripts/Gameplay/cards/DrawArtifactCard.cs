/// <summary>
/// A Mage artifact costing 2 that stays in play as an item once cast, with the limit that
/// CanCastOnlyOneItem imposes. Its ability also costs 2 and draws one card for the current side,
/// but it can be used only while the hand count is below GameModel.MaxHandSize().
/// </summary>
public class DrawArtifactCard : SpecificCard
{
	public DrawArtifactCard()
	{
	}
	
	override public void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		
		parent.castCost = 2;
	}
	
	override public bool CanCast()
	{
		return CanCastOnlyOneItem();
	}	
	
	override public void OnCast()
	{
		GameModel.AddItem( parent );
	}
	
	override public int AbilityCost()
	{
		return 2;
	}
	
	override public bool CanUseAbility()
	{
		if( GameModel.HandCount() < GameModel.MaxHandSize() )
		{
			return true;
		}
		return false;
	}
	
	override public void OnUseAbility()
	{
		GameModel.Draw( GameModel.CurSide() );
	}	
}
