/*
 * An ally whose free ability takes an attachment from the graveyard and attaches it to itself; it
 * is only allowed while nothing is attached yet. A graveyard card qualifies only if its subtype is
 * Attachment, its own GetTargets includes this ally, and it can be cast. OnUseAbility replays the
 * attachment's cast with this ally as the target and marks it summonedAlready. FixAttachedCard
 * then runs as a coroutine that stops the card's tweens and reparents its object under this ally,
 * while input is blocked for half a second.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using SharpUnit;

public class GraveyardAttacherCard : SpecificCard
{
	public GraveyardAttacherCard() : base(){}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 6;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override int AbilityCost()
	{
		return 0;
	}

	public override bool CanUseAbility()
	{
		// One attachment at most: any attached card disables the ability.
		if(parent.attachedCards.Count>0)
			return false;

		if(GetAbilityTargets().Count==0)
			return false;
		
		return true;
	}

	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> allTargets = new List<ShadowEraCard>();
		
		for(int i=0; i < GameModel.GraveyardCount(); i++)
		{
			ShadowEraCard card = GameModel.GetGraveyard(i);
			
			if(card.cardSubType == CardSubTypeEnum.Attachment)
			{
				List<ShadowEraCard> validTargets = card.GetTargets();
				if(validTargets.Contains(parent))
				if(card.CanCast())
				{
					allTargets.Add(card);
				}
			}
		}
		
		return allTargets;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override void StartTargeting ()
	{
		MoveToCastPosition ();
		MoveCameraToPlayer ();
	}
	
	public override void OnUseAbility()
	{
		GraveyardListDisplay.CloseGraveyard();
		
		GameModel.RemoveGraveyard(targets[0]);
		// The card is flagged summonedAlready before its OnCast runs with this ally as the set
		// target.
		targets[0].summonedAlready = true;
		targets[0].SetTarget(parent);
		targets[0].OnCast();
		
		GameManager.Instance.StartCoroutine(FixAttachedCard());
		BlockInput(0.5f);
	}
	
	public IEnumerator FixAttachedCard()
	{
		// Yielding a plain value waits one frame before the first tween stop.
		yield return 1;
		sTween.stop(parent.attachedCards[0].gameObject);
		yield return new WaitForSeconds(0.5f);
		// attachedCards[0] is expected to be the card attached by the OnCast above.
		if(parent.attachedCards[0].gameObject!=null)
		{
			GameObject go = parent.attachedCards[0].gameObject;
			sTween.stop(go);
			// Once the card is a child of the ally, the scale of 1 and the move are relative to
			// the ally's transform.
			go.transform.parent = parent.gameObject.transform;
			go.transform.localScale = new Vector3(1f,1f,1f);
			sTween.moveTo(go, 0.5f, 0f,0f, -0.5f, -3.5f);
			sTween.rotateTo(go, 0.5f, 0f, 0f, 0f, 0f);
		}
	}
}
