/*
 * Ally with a free two-step ability. The first pick is an Undead ally in hand to discard, and the
 * second is an enemy that takes 3 damage. GetAbilityTargets chooses its list from how many targets
 * are already held. StartTargeting clears the targets before the first pick, and OnUseAbility acts
 * on them and then clears them again.
 */
using UnityEngine;
using System.Collections.Generic;

public class CorpseHurler : SpecificCard {

	public CorpseHurler ()
	{}
	
	public override void Init ()
	{
		parent.cardName = "Corpse Hurler";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Undead;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 6;
	}

	List <ShadowEraCard> GetUndeadAlliesInHandTargets ()
	{
		List <ShadowEraCard> t = new List <ShadowEraCard>();
		
		for (int i=0; i<GameModel.HandCount(); i++)
		{
			ShadowEraCard c = GameModel.GetHand(i);

			if (c.cardType == CardTypeEnum.Ally && c.cardSubType == CardSubTypeEnum.Undead)
			{
				t.Add(c);
			}
		}
		
		return t;
	}

	public override List <ShadowEraCard> GetAbilityTargets ()
	{
		// An empty list means the discard pick. After that the camera turns to the enemy side for
		// the damage pick.
		if (targets.Count == 0)
		{
			return GetUndeadAlliesInHandTargets();
		}
		else
		{
			MoveCameraToEnemy();

			return GetTargets_AllEnemies();
		}
	}

	public override bool CanUseAbility ()
	{
		// The ability is usable only while the hand holds at least one Undead ally, because the
		// first pick needs one.
		return GetUndeadAlliesInHandTargets().Count > 0;
	}

	public override void OnUseAbility ()
	{
		GameModel.RemoveHand(targets[0]);
		GameModel.AddGraveyard(targets[0]);
		// The card leaves the hand before it enters the graveyard, and then the discard is
		// reported for the owner's side.
		GameModel.OnDiscardFromHand(parent.ownerSide);

		// The damage step is skipped when only the discard target was chosen.
		if (targets.Count == 2)
		{
			targets[1].Damage(3, 0.5f, parent, false, false, AttackTypeEnum.None);
		}
		
		targets.Clear();
	}

	public override int AbilityCost ()
	{
		return 0;
	}

	public override int NumberOfAbilityTargets ()
	{
		return 2;
	}

	public override void StartTargeting ()
	{
		targets.Clear();
		MoveCameraToPlayer();
	}
}
