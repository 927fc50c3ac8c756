/*
 * Ice ally that gains 1 base attack whenever an ally is destroyed. Its 1-cost ability destroys a
 * targetable enemy ally whose cast cost is below this card's attack, so the growing attack widens
 * the set of valid targets. AI_PickBestTarget scores those targets for the computer player.
 */
using UnityEngine;
using System.Collections.Generic;

public class VoraciousArachnid : SpecificCard {

	public VoraciousArachnid ()
	{}

	public override void Init ()
	{
		parent.cardName = "Voracious Arachnid";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		
		parent.castCost = 3;
		parent.attack = 1;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Ice;

		parent.usesShadowEnergy = true;
	}

	public override void OnDestroyed (ShadowEraCard card)
	{
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
			return;

		// Any destroyed ally counts, whichever side it was on.
		if (card.cardType != CardTypeEnum.Ally)
			return;

		parent.GainBaseAttack(1);
	}

	public override int NumberOfAbilityTargets ()
	{
		return 1;
	}

	public override int AbilityCost ()
	{
		return 1;
	}

	public override List <ShadowEraCard> GetAbilityTargets ()
	{
		List <ShadowEraCard> t = new List <ShadowEraCard>();

		for (int i=0; i<GameModel.EnemyAlliesCount(); i++)
		{
			ShadowEraCard c = GameModel.GetEnemyAlly(i);

			// Example: with attack 3, only allies costing 0, 1 or 2 qualify. After one ally dies,
			// attack is 4 and a 3-cost ally qualifies too.
			if (c.castCost < parent.attack && c.CanBeTargetedBy(parent))
			{
				t.Add(c);
			}
		}

		return t;
	}

	public override void StartTargeting ()
	{
		targets.Clear();
		MoveCameraToEnemy();
	}

	public override bool CanUseAbility ()
	{
		if (GetAbilityTargets().Count > 0)
		{
			return true;
		}

		return false;
	}

	public override void OnUseAbility ()
	{
		targets[0].Damage(99, 0, parent);
	}

	public override ShadowEraCard AI_PickBestTarget ()
	{
		ShadowEraCard b = null;
		int bv = -9999;

		for (int i=0; i<GetAbilityTargets().Count; i++)
		{
			ShadowEraCard c = GetAbilityTargets()[i];
			// The score is cast cost plus current health plus attack, so a 2-cost ally with 3
			// health and 2 attack scores 7. Own-side cards get the score negated. The highest
			// score wins, the first one on a tie, and an empty target list returns null.
			int calc = c.castCost+c.curHealth+c.attack;

			if (c.ownerSide == parent.ownerSide)
			{
				calc = -calc;
			}

			if (calc > bv)
			{
				bv = calc;
				b = c;
			}
		}

		return b;
	}
}
