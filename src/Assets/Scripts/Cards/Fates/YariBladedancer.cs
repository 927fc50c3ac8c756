/*
 * Warrior Yari ally whose free ability exhausts it and adds its own attack to another ally on the
 * player's board until the end of the turn. The chosen ally is kept in usedOn, and
 * GetAttackValueChange returns parent.attack only for that card. The bonus ends when OnTurnEnd
 * clears usedOn, or when OnCardReset fires for that ally.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;


public class YariBladedancer : SpecificCard
{
	ShadowEraCard usedOn;

	public override void Init ()
	{
		parent.cardName = "Yari Bladedancer";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Yari;
		parent.castCost = 2;
		parent.attack = 2;
		parent.maxHealth = 3;
	}

	public override int AbilityCost ()
	{
		return 0;
	}

	public override bool CanUseAbility ()
	{
		return (GetAbilityTargets().Count > 0);
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override List<ShadowEraCard> GetAbilityTargets ()
	{
		List<ShadowEraCard> ret = new List<ShadowEraCard>();

		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetAlly(i);
			// Skips itself, so it can never lend its attack to itself.
			if (card != parent && card.CanBeTargetedBy(parent) == true)
			{
				ret.Add(card);
			}
		}

		return ret;
	}

	public override void StartTargeting ()
	{
		MoveCameraToPlayer();
	}

	public override void OnUseAbility ()
	{
		usedOn = targets[0];
		parent.SetExhausted(true);
		// Only the target's attack is refreshed; the exhausted Bladedancer keeps its own stats.
		usedOn.UpdateAttack();
    }

    public override void OnTurnEnd ()
    {
        usedOn = null;
    }

    public override int GetAttackValueChange (ShadowEraCard card)
    {
        if (usedOn != card)
            return 0;

        // Reads parent.attack each time, so the bonus follows the Bladedancer's current attack:
        // with attack 2, an ally with 3 attack shows 5.
        return parent.attack;
    }

    public override void OnCardReset (ShadowEraCard card)
    {
        if (card == usedOn)
        {
            usedOn = null;
        }
    }
}
