/*
 * Hunter artifact whose free ability deals 99 damage to the top resource card and then draws one
 * card for the owner.
 */
using SharpUnit;

public class AnmorsHorn : SpecificCard {

	public override void Init () {
        parent.cardName = "Anmor's Horn";
        parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType  = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 2;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}

	public override void OnCast ()
	{
		GameModel.AddItem ( parent );
	}

	public override int AbilityCost ()
	{
		return 0;
	}

	public override bool CanUseAbility ()
	{
		// Returns true with no check on hand size or resources, unlike the hand-size check in
		// AmuletOfConjuring.
		return true;
	}
	
	public override void OnUseAbility ()
	{
		GameModel.GetTopResource ().Damage (99, 0.5f);
		GameModel.Draw (parent.ownerSide);
	}
}
