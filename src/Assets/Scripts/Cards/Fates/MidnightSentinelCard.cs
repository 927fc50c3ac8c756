/*
 * Defines an ally that, when cast, gives a friendly ally two health. That ally also gains one base
 * attack if it already has ambush, or ambush through this card otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

public class MidnightSentinelCard : SpecificCard {
	/// <summary>
	/// Holds the ally granted ambush by this card and is cleared when the Sentinel itself is reset.
	/// </summary>
	private ShadowEraCard usedOn = null;
	
	public MidnightSentinelCard() {
	}
	
	public override void Init() {
		parent.cardName = "Midnight Sentinel";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 3;
		parent.attack = 1;
		parent.maxHealth = 5;
	}
	
	public override int NumberOfTargets() {
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets() {
		return GetTargets_FriendlyAllies();
	}
	
	public override void StartTargeting() {
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToPlayer();
	}
	
	public override bool CanCast() {
		return true;
	}
	
	public override void OnCast() {
		if (targets.Count > 0) {
			targets[0].GainHealth(2);
			
			// Ambush is checked before usedOn is set, so this card's own grant does not count
			// here. The Sentinel joins the allies only after the target is handled.
			if (GameModel.CheckHasAmbush(targets[0])) {
				targets[0].GainBaseAttack(1);
			}
			else {
				usedOn = targets[0];
			}
		}
		
		GameModel.AddAlly(parent);
		targets.Clear();
	}
	
	public override void OnCardReset(ShadowEraCard card) {
		if (card != parent) {
			return;
		}
		
		usedOn = null;
	}
	
	public override bool CheckHasAmbush(ShadowEraCard check) {
		if (check != usedOn) {
			return false;
		}
		
		return true;
	}
}
