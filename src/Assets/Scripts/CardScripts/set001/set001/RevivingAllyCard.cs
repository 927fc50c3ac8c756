/*
 * An ally that saves the first other friendly ally destroyed while it is itself alive, out of the
 * graveyard and damageable. OnDestroyed records that ally. When the ally then enters the graveyard
 * and this card is still alive in play, OnEnterGraveyard strips its attachments and returns it to
 * play without summoning. It marks the ally revived by this card and deals 99 damage to this card.
 */
using UnityEngine;

public class RevivingAllyCard : SpecificCard {
	
	private ShadowEraCard allyToRevive;
	
	public RevivingAllyCard ()
	{
		
	}
	
	public override void Init()
	{
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 5;
        parent.attack = 4;
		parent.curHealth = 5;
        parent.maxHealth = 5;
        parent.attackType = AttackTypeEnum.Fangs;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
	
	public override void OnDestroyed(ShadowEraCard card)
	{
		if (card.ownerSide != parent.ownerSide)
		{
			return;
		}
		if (card.cardType != CardTypeEnum.Ally)
		{
			return;
		}
		if (card == parent)
		{
			return;
		}
		// No ally is recorded if this card is dead, already in the graveyard, or cannot be damaged
		// by the 99 it would take.
		if (parent.curHealth == 0 || GameModel.GraveyardContains(parent) || !parent.CanBeDamaged(true))
		{
			return;
		}
		
		// Only one pending ally is held until OnEnterGraveyard resolves or clears it.
		if (allyToRevive == null)
		{
			allyToRevive = card;
		}
	}
	
	public override void OnEnterGraveyard(ShadowEraCard check)
	{
		if (check == allyToRevive)
		{
			if (GameModel.GraveyardContains(check) && GameModel.StillInPlayAndAlive(parent))
			{
				check.RemoveAttachCards();
                GameModel.RemoveGraveyard(check);
                GameModel.AddAllyWithoutSummoning(check);
				check.revived = true;
				check.revivedBy = parent;
				parent.Damage(99);
			}
			else
			{
				// The record is cleared when the ally has not reached the graveyard or this card
				// has left play, so a later death can be recorded.
				allyToRevive = null;
			}
		}
	}
}
