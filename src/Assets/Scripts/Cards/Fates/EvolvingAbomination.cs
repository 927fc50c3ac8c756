/*
 * Mage Homunculus ally that grows at the end of its owner's turn. It gains 1 health if no ability
 * was summoned that turn and 1 base attack if no allies were summoned, so a turn with neither
 * gives both.
 */
using UnityEngine;
using System.Collections .Generic;
using SharpUnit;

public class EvolvingAbomination : SpecificCard {

	public override void Init () {
        parent.cardName = "Evolving Abomination";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 3;
		parent.attack = 2;
		parent.maxHealth = 3;
	}

	public override void OnTurnEnd ()
	{
        if (GameModel.CheckCanUsePassiveAbilities(parent) == false)
            return;
		// Skips the opponent's turn end, so growth counts only the owner's turns.
		if (GameModel.CurSide () != parent.ownerSide)
			return;

		if (GameModel.gameData.abilityWasSummonedThisTurn == false)
			parent.GainHealth (1);
		if (GameModel.gameData.alliesSummonedThisTurn == 0)
			parent.GainBaseAttack (1);
	}
}
