/*
 * Warrior ally that can always be cast. If the owner's graveyard holds a Warrior attachment, it
 * takes one as a target and moves it back to hand. NumberOfTargets drops to 0 when none exists, so
 * the cast then simply adds the ally.
 */
using System.Collections.Generic;

public class ReclaimAttachmentAllyCard : SpecificCard
{

	public override void Init()
	{
		parent.rarity 	  = RarityEnum.Common;
		parent.usableBy   = UsableBy.Warrior;
		parent.cardType   = CardTypeEnum.Ally;
		parent.castCost   = 4;
		parent.attack	  = 3;
		parent.maxHealth  = 4;
	}

	public override bool CanCast()
	{
		// Returning true even with an empty graveyard is what allows the targetless cast.
		return true;
	}

	public override int NumberOfTargets()
	{
		if (GetTargets().Count > 0) {
			return 1;
		} else {
			return 0;
		}
	}

	public override void StartTargeting()
	{
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		// Reads only the caster's own graveyard, not the enemy's.
		for (int i=0; i<GameModel.GraveyardCount(); i++) {
			ShadowEraCard tempCard = GameModel.GetGraveyard(i);
			if (tempCard.usableBy == UsableBy.Warrior
				&& tempCard.cardSubType == CardSubTypeEnum.Attachment) {
				list.Add(tempCard);
			}
		}
		return list;
	}

	public override void OnCast()
	{
		GraveyardListDisplay.CloseGraveyard();
		// Guarded because a targetless cast leaves targets empty.
		if (targets.Count > 0) {
			GameModel.RemoveGraveyard(targets[0]);
			GameModel.AddHand(targets[0]);
		}
		GameModel.AddAlly(parent);
		// Cleared after use so no target carries into a later cast.
		targets.Clear();
	}
}
