/*
 * A Valnotec ally that, when cast, can also bring one Valnotec card with cast cost 3 or less from
 * the hand into play. During its owner's turn, it gives the owner's other Valnotec allies +1
 * attack. turnEnding turns the bonus off from turn end until the next turn start. OnCast,
 * OnTurnEnd and OnTurnStart each call UpdateAttack on every ally so the change shows at once. The
 * extra card is optional, since NumberOfTargets asks for one but OnCast handles an empty targets
 * list.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class PackTacticsCard : SpecificCard
{
	private bool turnEnding;

	public PackTacticsCard() : base(){}

	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		parent.castCost = 6;
		parent.attack = 5;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Claw;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override bool CanCast ()
	{		
		return CanCastOnlyOneAlly();
	}

	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> allTargets = new List<ShadowEraCard>();
		
		for(int i=0; i<GameModel.HandCount(); i++)
		{
			ShadowEraCard card = GameModel.GetHand(i);
			
			// For example, a Valnotec card costing 3 qualifies and one costing 4 does not; cards
			// of other subtypes never do.
			if(card.cardSubType == CardSubTypeEnum.Valnotec &&
			   card.castCost <= 3)
				allTargets.Add(card);
		}
		
		return allTargets;
	}
	
	public override void StartTargeting()
	{
		targets.Clear ();
		MoveToCastPosition ();
		MoveCameraToPlayer ();
	}
	
	public override void OnCast()
	{
		GameModel.AddAlly(parent);
		
		// Outside simulation, and when this card has a game object, the chosen card is passed to
		// GameController as a click instead of being played here. If a click is already queued, it
		// goes into prevClickedCard so the queued click is kept. Otherwise the card moves from
		// hand to allies directly.
		if (targets.Count > 0) {
			if (!GameModel.isSimulating && parent.gameObject != null) {
				if (GameController.queuedClickedCard != null) {
					GameController.prevClickedCard = targets [0];
				}
				else {
					GameController.queuedClickedCard = targets [0];
				}
			} else {
				GameModel.RemoveHand (targets [0]);
				GameModel.AddAlly (targets [0]);
			}
		}
		
		// Attack is refreshed after any second ally joins, so that ally gets the bonus straight
		// away.
		for(int i=0; i<GameModel.AlliesCount(); i++)
			GameModel.GetAlly(i).UpdateAttack();
	}

	public override int GetAttackValueChange(ShadowEraCard card)
	{		
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
			return 0;

		if(card == parent)
			return 0;
		
		if(card.ownerSide != parent.ownerSide)
			return 0;
			
		if(card.cardSubType != CardSubTypeEnum.Valnotec)
			return 0;
		
		// The bonus applies only while the current side is the owner's.
		if(GameModel.CurSide() != parent.ownerSide)
			return 0;
		
		if(turnEnding)
			return 0;
		
		return 1;
	}

	public override void OnTurnEnd()
	{
		// The flag is set before the refresh so that every ally loses the bonus during turn end.
		turnEnding = true;
		for(int i=0; i<GameModel.AlliesCount(); i++)
			GameModel.GetAlly(i).UpdateAttack();
	}

	public override void OnTurnStart()
	{
		turnEnding = false;
		for(int i=0; i<GameModel.AlliesCount(); i++)
			GameModel.GetAlly(i).UpdateAttack();
	}
}
