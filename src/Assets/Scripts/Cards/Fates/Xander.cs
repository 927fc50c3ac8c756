/*
 * Warrior Yari ally, castable only when CanCastOnlyOneAlly allows, that gives +1 attack and +1
 * health to each Yari on its owner's side while its passive abilities are usable. It is a Yari
 * itself, so it counts itself as well.
 */
using UnityEngine;
using System.Collections .Generic;
using SharpUnit;

public class Xander : SpecificCard {

	
	public override void Init () {
        parent.cardName = "Xander";
        parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Yari;
		parent.castCost = 5;
		parent.attack = 3;
		parent.maxHealth = 5;
	}

	public override bool CanCast ()
	{
		return CanCastOnlyOneAlly();
	}

    public override int GetAttackValueChange(ShadowEraCard card)
    {
        if (GameModel.CheckCanUsePassiveAbilities(parent) == false)
            return 0;
        if (card.ownerSide != parent.ownerSide)
            return 0;
        if (card.cardSubType != CardSubTypeEnum.Yari)
            return 0;

        return 1;
    }

    public override int GetHealthValueChange(ShadowEraCard card)
    {
        // Health reuses the attack checks, so the two bonuses always match.
        return GetAttackValueChange(card);
    }
}
