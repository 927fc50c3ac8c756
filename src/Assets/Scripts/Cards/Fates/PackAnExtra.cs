/*
 * Hunter ability that picks one of the caster's weapon items it can target. It raises that
 * weapon's durability by one, draws a card for the owner and moves itself to the graveyard.
 */
using System.Collections.Generic;
using SharpUnit;

public class PackAnExtra : SpecificCard {

	public override void Init ()
	{
        parent.cardName = "Pack an Extra";
        parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 1;
	}

	public override int NumberOfTargets ()
	{
		return 1;
	}

	public override void StartTargeting ()
	{
        targets.Clear ();
        MoveToCastPosition();
		MoveCameraToPlayer ();
	}

	public override List <ShadowEraCard> GetTargets ()
	{
		List <ShadowEraCard> ret = new List<ShadowEraCard>();

		// Scans the player's own item list through GetItem and keeps only Weapon subtypes; with
		// none, CanCast is false.
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			ShadowEraCard card = GameModel.GetItem (i);
			if (card.CanBeTargetedBy (parent) == true && card.cardSubType == CardSubTypeEnum.Weapon)
				ret.Add (card);
		}

		return ret;
	}

	public override bool CanCast ()
	{
		return (GetTargets().Count > 0);
	}

	public override void OnCast ()
	{
        // The field is raised directly, so UpdateDurability is called right after it to bring the
        // card up to date with the new value.
        targets [0].durability++;
		targets[0].UpdateDurability ();
        GameModel.Draw(parent.ownerSide);
        MoveCastCardToGraveyard();
    }
}
