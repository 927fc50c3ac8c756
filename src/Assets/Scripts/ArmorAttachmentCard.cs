/*
 * Attaches to an Armor item in play, adds 1 durability to it, and makes that armor refuse
 * destruction while attached. OnCast reads targets[0], and OnDestroyed reads the same targets[0]
 * to detach and take the durability back, so the target list must still hold the armor when this
 * card dies.
 */
using System.Collections.Generic;

public class ArmorAttachmentCard : SpecificCard
{

	public override void Init()
	{
		parent.rarity 	   = RarityEnum.Common;
		parent.usableBy    = UsableBy.Warrior;
		parent.cardType    = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost    = 3;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		// Only Armor-subtype items qualify. Armor already carrying a card for which
		// IsCardNumber(34, CardSet.Prophecies) is true is skipped, so no armor gets a second one.
		for (int i=0; i<GameModel.ItemsCount(); i++) {
			ShadowEraCard card = GameModel.GetItem(i);
			if (card.cardSubType == CardSubTypeEnum.Armor) {
				bool dupedRothemsVisage	= false;
				for (int j=0; j<card.attachedCards.Count; j++) {
					if (card.attachedCards[j].IsCardNumber(34, CardSet.Prophecies)) {
						dupedRothemsVisage = true;
					}
				}
				if (!dupedRothemsVisage) {
					targets.Add(card);
				}
			}
		}
		return targets;
	}

	public override void StartTargeting()
	{
		MoveToCastPosition();
		// Clears any target left from an earlier cast so that targets[0] is the armor picked this
		// time.
		targets.Clear();
		MoveCameraToPlayer();
	}

	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		targets[0].durability++;
		targets[0].UpdateDurability();
	}

	public override void OnDestroyed(ShadowEraCard card)
	{
		// Every card's destruction reaches this hook; only this card's own destruction undoes the
		// attachment.
		if (card != parent) {return;}
		targets[0].RemoveAttachedCard(parent, false);
		targets[0].DecreaseDurability();
	}

	public override bool CheckCanItemBeDestroyed(ShadowEraCard card)
	{
		// Returning false only for the armor this card is attached to keeps that armor alive
		// against destroy effects.
		if (card == parent.attachedTo) {
			return false;
		}
		return true;
	}

}
