using System.Collections.Generic;

/*****************
 * Holy Shield
 * 
 * Once during your next turn, target ally cannot be damaged.
 * This has no effect with allies that are not in danger or allies that would die
 * on the next action.
 *****************/
public class HolyShieldCard : SpecificCard
{
	private int turnCountdown;

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override void StartTargeting()
	{
		targets.Clear();

		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_AllFriendly_ForAttachment();
	}

	/// <summary>
	/// Blocks damage only for the card this shield is attached to; every other card returns true.
	/// </summary>
	public override bool CanBeDamaged(ShadowEraCard check)
	{
		if (check == parent.attachedTo) {
			return false;
		}
		return true;
	}

	public override void OnCast()
	{
		ShadowEraCard target = targets[0];

		target.AttachCard(parent);

		parent.attachedTo = targets[0];

		// active at start of this players turn and end of enemy turn
		turnCountdown = 1;

		DoEffect("sfx/HolyShieldPriest", targets[0], 4);
	}

	public override void OnTurnStart()
	{
		// The countdown starts at 1, so the first turn start after casting removes the shield.
		// attachedTo stays set, and later calls go below zero and never repeat the removal.
		turnCountdown--;

		if (turnCountdown == 0) {
			parent.attachedTo.RemoveAttachedCard(parent);
		}
	}
}
