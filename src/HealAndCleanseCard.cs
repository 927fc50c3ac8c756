using System.Collections.Generic;

/*****************
 * Revitalize
 * 
 * Remove all active effects (harmful and beneficial) on a single target card.
 * Heal for 4.
 *****************/
public class HealAndCleanseCard : SpecificCard
{
	// track this so that we can clear attached cards if
	// we remove the effect and cause ownership to change
	private int ownerBeforeCasting;

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	/// <summary>
	/// Hero first, then allies in index order. A card qualifies if damaged, if it has negative
	/// effects, or if it holds an attachment from the other side. Each card is added at most once.
	/// </summary>
	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard>();

		// need an ally that either has an effect or is damaged
		ShadowEraCard check = GameModel.GetHero();
		if (check.curHealth < check.maxHealth || check.HasNegativeEffects()) {
			targets.Add(check);
		} else {
			// check attached cards for negative effects
			for (int i = 0; i < check.attachedCards.Count; i++) {
				// Any attachment from the other side counts, harmful or not.
				if (check.attachedCards[i].ownerSide != parent.ownerSide) {
					targets.Add(check);
					break;
				}
			}
		}

		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			check = GameModel.GetAlly(i);
			if (check.curHealth < check.maxHealth || check.HasNegativeEffects()) {
				targets.Add(check);
			} else {
				// check attached cards for negative effects
				for (int j = 0; j < check.attachedCards.Count; j++) {
					if (check.attachedCards[j].ownerSide != parent.ownerSide) {
						targets.Add(check);
						break;
					}
				}
			}
		}

		return targets;
	}

	public override void StartTargeting()
	{
		MoveToCastPosition();
		MoveCameraToPlayer();
	}

	public override void OnCast()
	{
		BlockInput(4);
		MoveCameraToPlayer();

		ShadowEraCard target = targets[0];

		// play the heal animation with a time delay
		DoEffect("HealEffect", target, 5, OnEffectDone, false);

		// Negative damage heals; se091 expects an ally knocked down to 2 to end at 4, not 6.
		target.Damage(-4, 3, GameModel.GetHero());

		// track owner before casting
		ownerBeforeCasting = parent.ownerSide;

		// The owner was captured above because the cleanse runs later, in OnEffectDone, once the
		// delayed effect finishes.
		MoveCastCardToGraveyard();
	}

	/// <summary>
	/// Attachments from the other side are removed first, then RemoveNegativeEffects clears the
	/// rest, such as fire.
	/// </summary>
	public void OnEffectDone() 
	{
		// remove any debuffs added to this player's side
		for (int j = 0; j < targets[0].attachedCards.Count; j++) {
			ShadowEraCard attached = (ShadowEraCard)targets[0].attachedCards[j];
			if (attached.ownerSide != ownerBeforeCasting) {
				// Removal shifts later entries down one slot, so the index steps back to read the
				// card that moved in.
				targets[0].RemoveAttachedCard(attached);
				// re-check this spot
				j--;
			}
		}

		targets[0].RemoveNegativeEffects();
	}
}
