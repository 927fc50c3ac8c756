/*
 * Shadow-energy weapon whose 1-cost ability deals 1 damage to a chosen Ally on either side and
 * remembers it. GetAttackValueChange then reports +2 for that Ally. The remembered Ally is dropped
 * at turn end, when it is destroyed, or when OnUpdate finds it on neither side's ally list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GrommsWhipCard : SpecificCard{
    /// <summary>
    /// The one Ally currently receiving the +2; null when there is none.
    /// </summary>
    private ShadowEraCard allyDamaged;
	public GrommsWhipCard() {}
	public override void Init() {
		parent.cardName = "Gromm's Whip";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 2;
		parent.durability = 4;
		parent.usesShadowEnergy = true;
	}
	
    public override bool CanCast() {
        return true;
    }

    public override int NumberOfAbilityTargets() {
        return 1;
    }
    public override int AbilityCost() {
        return 1;
    }
	
    public override void OnUpdate(float deltaTime) {
        // Polled every update to catch an Ally that left both ally lists without a destroy event.
        if (allyDamaged!=null && !GameModel.AlliesContains(allyDamaged) && !GameModel.EnemyAlliesContains(allyDamaged)) {
            allyDamaged = null;
        }
    }
	
	public override void OnDestroyed(ShadowEraCard card) {
		if (card==allyDamaged) {
			allyDamaged = null;
		}
	}
	
	/// <summary>
	/// Enemy allies are listed before the wielder's own; both are filtered only by CanBeTargetedBy.
	/// </summary>
	public override List<ShadowEraCard> GetAbilityTargets() {
		List<ShadowEraCard> targets = new List<ShadowEraCard>();
		for(int i=0;i<GameModel.EnemyAlliesCount();i++) {
			ShadowEraCard ally = GameModel.GetEnemyAlly(i);
			if (ally.CanBeTargetedBy(parent)) {
				targets.Add(ally);
			}
		}
		for(int i=0;i<GameModel.AlliesCount();i++) {
			ShadowEraCard ally = GameModel.GetAlly(i);
			if (ally.CanBeTargetedBy(parent)) {
				targets.Add(ally);
			}
		}
		return targets;
	}
    public override bool CanUseAbility() {
		return GetAbilityTargets().Count>0;
	}
	
    public override void OnUseAbility() {
		// targets holds the chosen cards and only the first is used; it is stored before Damage
		// runs, so any hook reached during the damage already sees it as allyDamaged.
		if (targets.Count > 0) {
            allyDamaged = targets[0];
			targets[0].Damage(1,0f,GameModel.GetHero(parent));
		}
	}
    public override int GetAttackValueChange(ShadowEraCard card) {
        if (card!=allyDamaged) return 0;
        return 2;
    }
	public override void OnTurnEnd() {
		allyDamaged = null;
    }
}
