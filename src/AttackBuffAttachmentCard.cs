/*
 * Attaches itself to one friendly ally and raises that ally's attack by 2 for as long as it stays
 * attached. OnCast links the card both ways and then asks the target to recompute its attack,
 * which reads the bonus back through GetAttackValueChange.
 */
using System.Collections.Generic;

/*****************
 * Prayer of Faith
 * 
 * Support Ability
 * 'Target ally gains +2 attack.'
 *****************/
public class AttackBuffAttachmentCard : SpecificCard
{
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
		return GetTargets_FriendlyAllies_ForAttachment();
	}

	public override void OnCast()
	{
		ShadowEraCard target = targets[0];

		parent.attachedTo = targets[0];
		target.AttachCard(parent);

		// update attack
		target.UpdateAttack();

		// play effect
		DoEffect("sfx/PriestBuff", targets[0], 3);
	}

	public override int GetAttackValueChange(ShadowEraCard card)
	{
		// The bonus depends only on being in the ally's attached list, so after the card is
		// detached the same query gives 0 and attack falls back, for example from 5 to 3.
		if (!card.attachedCards.Contains(parent)) {
			return 0;
		}
		return 2;
	}
}
