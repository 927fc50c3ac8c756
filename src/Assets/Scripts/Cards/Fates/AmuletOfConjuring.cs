/*
 * Mage artifact paid for with shadow energy whose ability, at cost 1, draws two cards for the side
 * whose turn it is and then deals 99 damage to the top resource card.
 */
using SharpUnit;

public class AmuletOfConjuring : SpecificCard {

	public override void Init () {
        parent.cardName = "Amulet of Conjuring";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType  = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 4;
        parent.usesShadowEnergy = true;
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
		return 1;
	}

	public override bool CanUseAbility ()
	{
		// Checks only that the hand has room below MaxHandSize before the draws.
		if (GameModel.HandCount () < GameModel.MaxHandSize ())
			return true;
		return false;
	}

	public override void OnUseAbility ()
	{
        GameModel.Draw(GameModel.CurSide());
        GameModel.Draw(GameModel.CurSide());
		// 99 is the same amount these cards use to take themselves out of play, here aimed at the
		// top resource card.
		GameModel.GetTopResource ().Damage (99, 1.0f);
	}
}
