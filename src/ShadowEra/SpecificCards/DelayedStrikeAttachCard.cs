/*
 * An ability that attaches to an enemy ally and immediately makes that ally attack one of its
 * other attack targets. After a delay it disables the ally and destroys itself. GetTargets feeds
 * both CanCast and the AI's target pick. OnCast chooses the victim deterministically from
 * GameManager.mid or qid and the deck count, then sets the delay that OnUpdate counts down.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;

public class DelayedStrikeAttachCard : SpecificCard {
	
	/// <summary>
	/// Seconds left before OnUpdate disables the ally and destroys this card; it stays 0 unless
	/// OnCast makes an attack.
	/// </summary>
	private float delay;
	
	public DelayedStrikeAttachCard(){}

	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
		delay = 0;
	}

	public override bool CanCast() {
		if(GetTargets().Count > 0) {
			return true;
		}
		return false;
	}

	public override int NumberOfTargets() {
		return 1;
	}

	public override List<ShadowEraCard> GetTargets() {
		List<ShadowEraCard> validTargets = new List<ShadowEraCard>();
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			bool already = false;
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			// An ally already carrying a card with this number and set is skipped, so two cannot
			// sit on the same ally.
			for(int a = 0; a < card.attachedCards.Count; a++) {
				if(card.attachedCards[a].cardNumber == parent.cardNumber &&
					card.attachedCards[a].cardSet == parent. cardSet) {
					already = true;
				}
			}
			if(!already && card.CanBeTargetedBy(parent)) {
				validTargets.Add(card); 
			}
		}
		return validTargets;
	}

	public override void OnCast() {
		parent.attachedTo = targets[0];
		parent.attachedTo.AttachCard(parent);

		List<ShadowEraCard> attackableTargets = GameModel.GetAttackTargets(parent.attachedTo, false);
		// The ally itself is removed from the list so it never attacks itself.
		attackableTargets.Remove(parent.attachedTo);

		if(attackableTargets.Count > 0 && parent.attachedTo.CanAttack()) {
			int choice = 0;
			if (GameManager.mid != 0) {
				// Deterministic choice, using mid when nonzero and otherwise qid. Example: mid 5
				// with 20 deck cards and 3 targets gives 638 % 3 = 2.
				choice = (613 + GameManager.mid + GameModel.DeckCount()) % attackableTargets.Count;
			}
			else {
				choice = (613 + GameManager.qid + GameModel.DeckCount()) % attackableTargets.Count;
			}
			ShadowEraCard toAttack = attackableTargets[choice];
			GameModel.Attack(parent.attachedTo, toAttack);
			// Game speed scales the wait: at gameSpeed 2 the delay is 5.
			delay = 10f / GameManager.Instance.gameSpeed;
			// When index 0 was chosen and the enemy hero holds a weapon, the wait shrinks to 6
			// divided by gameSpeed.
			if(choice == 0 && GameModel.GetWeapon(GameModel.GetEnemyHero()) != null) {
				delay = 6f / GameManager.Instance.gameSpeed;
			}
			BlockInput(delay);

			// The ally's disabled countdown is raised at once, but only when it can be both
			// disabled and incapacitated.
			if (parent.attachedTo.CanBeDisabled() && parent.attachedTo.CanBeIncapacitated()) {
				parent.attachedTo.disabledCountdown++;
			}
		}
	}

	public override void OnUpdate(float deltaTime) {
		if(parent.attachedTo == null) {
			return;
		}
		// When no attack happened the delay is still 0, so the first update already disables the
		// ally and destroys the card.
		delay -= deltaTime;
		if(delay <= 0f) {
			parent.attachedTo.Disable(1);
			// The 99 damage removes this card from the ally's attachments.
			parent.Damage(99);
		}
	}

	public override float AI_ActionScore() {
		// Scores 100 with two or more enemy allies, otherwise 0.
		if(GameModel.EnemyAlliesCount() > 1) {
			return 100f;
		}
		return 0f;
	}

	public override ShadowEraCard AI_PickBestTarget() {
		List<ShadowEraCard> validTargets = GetTargets();
		ShadowEraCard best = null;
		// Highest attack plus current health wins, and the first one wins ties; null comes back
		// when there are no targets. Example: a 3/2 and a 1/5 score 5 and 6, so the second is
		// picked.
		int bestScore = -99;
        for (int i = 0; i < validTargets.Count; i++) {
        	int score = validTargets[i].attack + validTargets[i].curHealth;
        	if(score > bestScore) {
        		bestScore = score;
        		best = validTargets[i];
        	}
        }
        return best;
	}
}
