/*
 * An artifact that gives its owner's allies with castCost 5 or more +1 attack and +1 health, and
 * has a free ability that damages one matching enemy item. The bonuses are read on demand through
 * GetAttackValueChange and GetHealthValueChange. OnCast, OnSummoned and OnDestroyed only trigger
 * recalculation on allies with castCost of at least 5. The dying flag turns the bonus off before
 * the last recalculation.
 */
using System.Collections.Generic;
using SharpUnit;

public class ArtifactAllyBoost : SpecificCard {
	
	/// <summary>
	/// Set in OnDestroyed so both value-change methods return 0 during the final refresh; cleared
	/// again in OnCast.
	/// </summary>
	private bool dying;
	
	public ArtifactAllyBoost() {
		
	}
	
	public override void Init() {
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}
	
	public override bool CanCast() {
		return CanCastOnlyOneItem();
	}
	
	public override void OnCast() {
		GameModel.AddItem(parent);
		// Cleared before the refresh loop so the recalculation sees the +1 rather than a true left
		// over from an earlier OnDestroyed.
		dying = false;
		
		for (int i=0;i<GameModel.AlliesCount();i++) {
			ShadowEraCard check = GameModel.GetAlly(i);
			// No side or type check here; the value-change methods filter those, so refreshing an
			// ally that isn't eligible just recomputes an unchanged value.
			if (check.castCost >= 5) {
				check.UpdateHealth();
				check.UpdateAttack();
			}
		}
	}
	
	/// <summary>
	/// Covers allies that enter play after the artifact, using the same three filters as the
	/// value-change methods.
	/// </summary>
	public override void OnSummoned(ShadowEraCard card) {
		if (card.ownerSide != parent.ownerSide) {
			return;
		}
		if (card.cardType != CardTypeEnum.Ally) {
			return;
		}
		if (card.castCost < 5) {
			return;
		}
		card.UpdateHealth();
		card.UpdateAttack();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card) {
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		if (card.castCost < 5) {
			return 0;
		}
		if (dying) {
			return 0;
		}
		return 1;
	}
	
	public override int GetHealthValueChange(ShadowEraCard card) {
		if (card.ownerSide != parent.ownerSide) {
			return 0;
		}
		if (card.cardType != CardTypeEnum.Ally) {
			return 0;
		}
		if (card.castCost < 5) {
			return 0;
		}
		if (dying) {
			return 0;
		}
		return 1;
	}
	
	public override void OnDestroyed(ShadowEraCard card) {
		// OnDestroyed fires for other cards as well; only this artifact's own destruction should
		// remove the bonus.
		if (card != parent) {
			return;
		}
		
		dying = true;
		for (int i=0;i<GameModel.AlliesCount();i++) {
			ShadowEraCard check = GameModel.GetAlly(i);
			if (check.castCost >= 5) {
				check.UpdateHealth();
				check.UpdateAttack();
			}
		}
	}
	
	public override int AbilityCost() {
		return 0;
	}
	
	public override bool CanUseAbility() {
		return (GetAbilityTargets().Count > 0);
	}
	
	public override int NumberOfAbilityTargets() {
		return 1;
	}
	
	/// <summary>
	/// Collects enemy items matching the fixed number and set below. An empty list makes
	/// CanUseAbility false, so the ability can't be started without a target.
	/// </summary>
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> ret = new List<ShadowEraCard>();
		
		for (int i=0;i<GameModel.EnemyItemsCount();i++) {
			ShadowEraCard check = GameModel.GetEnemyItem(i);
			if (check.cardNumber == 116 && check.cardSet == CardSet.Prophecies) {
				ret.Add(check);
			}
		}
		
		return ret;
	}
	
	public override void OnUseAbility() {
		targets[0].Damage(99);
	}
}
