/*
 * Fire ally with two cast targets. The first is an item or ability: either its own side's
 * attachments on this card or targetable items. The second is an enemy ally. OnCast adds the ally,
 * destroys the first target with 99 damage, and then deals 3 fire damage to the second.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpitfireHound : SpecificCard {

	public SpitfireHound ()
	{}

	public override void Init ()
	{
		parent.cardName = "Spitfire Hound";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Ravager;
		
		parent.castCost = 2;
		parent.attack = 1;
		parent.maxHealth = 3;
		parent.attackType = AttackTypeEnum.Fire;
	}

	public override int NumberOfTargets ()
	{
		return 2;
	}

	public override List <ShadowEraCard> GetTargets ()
	{
		List <ShadowEraCard> t = new List <ShadowEraCard>();

		// The step is chosen from how many targets are already held.
		if (targets.Count == 0)
		{
			t = GetTargets_AllAttachments(parent);
			
			for (int i=0; i<t.Count; i++)
			{
				ShadowEraCard at = t[i];
				
				if (at.ownerSide != parent.ownerSide)
				{
					// Stepping i back after a removal keeps the next entry from being skipped.
					t.Remove(at);
					i--;
				}
			}
			
			for (int i=0; i<GameModel.ItemsCount(); i++)
			{
				ShadowEraCard it = GameModel.GetItem(i);
				
				if (it.cardType == CardTypeEnum.Item || it.cardType == CardTypeEnum.Ability)
				{
					if (it.CanBeTargetedBy(parent))
					{
						t.Add(it);
					}
				}
			}
		}
		else
		{
			return GetTargets_EnemyAllies();
		}

		return t;
	}
	
	public override void StartTargeting ()
	{
		MoveToCastPosition();
		MoveCameraToAll();
	}

	public override bool CanCast ()
	{
		return true;
	}
	
	public override void OnCast ()
	{
		GameModel.AddAlly(parent);

		if (targets.Count > 0)
		{
			// The item or ability is destroyed before the fire damage lands, which is the order
			// the test checks.
			targets[0].Damage(99, 0, parent);
		}
		
		if (targets.Count > 1)
		{
			targets[1].Damage(3, 0, parent, false, false, AttackTypeEnum.Fire);
		}
		
		targets.Clear();
	}
}
