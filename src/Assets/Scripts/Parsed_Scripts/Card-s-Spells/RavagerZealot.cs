/*
 * Ally that, when cast, may destroy an item or ability, and gets haste when summoned if the chosen
 * card could be destroyed. GetTargets offers its own side's attachments on this card plus
 * targetable items and abilities from the model's item list. OnCast decides usedAbility before
 * AddAlly, and OnSummoned reads it.
 */
using UnityEngine;
using System.Collections.Generic;

public class RavagerZealot : SpecificCard {

	/// <summary>
	/// Written by OnCast and read by OnSummoned. It is reset to false on every cast.
	/// </summary>
	bool usedAbility;

	public RavagerZealot ()
	{}

	public override void Init ()
	{
		parent.cardName = "Ravager Zealot";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Ravager;
		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 3;
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override List <ShadowEraCard> GetTargets ()
	{
		List <ShadowEraCard> t = new List <ShadowEraCard>();
		
		t = GetTargets_AllAttachments(parent);
		
		// Removing an entry shifts later entries down, so i is stepped back to check the entry
		// that moved into the current slot. With [enemy A, own B], A is removed at i = 0 and B is
		// then checked at 0.
		for (int i=0; i<t.Count; i++)
		{
			ShadowEraCard at = t[i];
			
			if (at.ownerSide != parent.ownerSide)
			{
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

		return t;
	}
	
	public override void StartTargeting ()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override bool CanCast ()
	{
		return true;
	}
	
	public override void OnCast ()
	{
		usedAbility = false;

		if (targets.Count > 0)
		{
			// The check runs before the damage below, while the target is still in play.
			if (GameModel.CheckCanItemBeDestroyed(targets[0]))
			{
				usedAbility = true;
			}
		}

		GameModel.AddAlly(parent);
		
		// With no target the card is simply added as an ally, without haste.
		if (targets.Count > 0)
		{
			targets[0].Damage(99);
		}

		targets.Clear();
	}

	public override void OnSummoned (ShadowEraCard card)
	{
		if (card != parent)
			return;

		if (!usedAbility)
			return;

		parent.BenefitFromHaste(0);
	}
}
