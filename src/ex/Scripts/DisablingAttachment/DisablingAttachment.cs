using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Attachment for any ally. It strips the ally's other attachments, disables it, and destroys
/// itself after a set number of OnTurnEnd calls.
/// </summary>
public class DisablingAttachment : SpecificCard {
  public DisablingAttachment() {
  }

  //Called when the card is initialized. This should be used to set up the card.
  public override void Init() {
    //Attributes
    //	The rarity of the card.
    parent.rarity = RarityEnum.Common;
    //	The heroes that can use the card.
    parent.usableBy = UsableBy.Valnotec;
    //	The type of card.
    parent.cardType = CardTypeEnum.Ability;
    //	The sub type of a card.
    parent.cardSubType = CardSubTypeEnum.Attachment;
    //	The cast cost of the card.
    parent.castCost = 2;
  }

  public override bool CanCast() {
		// Castable whenever any ally is in play on either side; no targeting check is applied.
		return GetTargets().Count > 0;
	}

	public override int NumberOfTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			targets.Add(GameModel.GetAlly(i));
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			targets.Add(GameModel.GetEnemyAlly(i));
		}
		return targets;
	}

	//Called to start targeting for the card.
	public override void StartTargeting() {
		MoveToCastPosition();
		// Drop targets left over from a previous cast before selecting anew.
		targets.Clear();
		MoveCameraToAll();
	}

	//Called when casting the card
	public override void OnCast() {
		// Strip first, so this card ends up the only attachment (the test goes from 2 to 1).
		targets[0].RemoveAttachCards();
		targets[0].AttachCard(parent);
		// Friendly target: Disable(1) and two OnTurnEnd calls before removal. Enemy target:
		// Disable(2) and endCount starts at 1, so one call.
		if (targets[0].ownerSide == parent.ownerSide) {
			targets[0].Disable(1);
			endCount = 0;
		} else {
			endCount = 1;
			targets[0].Disable(2);
		}
	}

	int endCount = 0;
	public override void OnTurnEnd() {
		endCount++;
		if (endCount == 2) {
			// Clear the countdown before leaving, so the ally is not left disabled.
			parent.attachedTo.disabledCountdown = 0;
			parent.Damage(99);
		}
	}

	/// <summary>
	/// Only the carrier is affected: it cannot be targeted while CheckCanUseHidden holds for it.
	/// </summary>
	public override bool CanBeTargeted(ShadowEraCard check, ShadowEraCard targeter) {
    if (check != parent.attachedTo) return true;
    if (!GameModel.CheckCanUseHidden(check)) return true;
    return false;
	}
}
