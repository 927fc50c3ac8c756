/*
 * Defines a hero whose ability sets a flag that lasts until OnTurnStart clears it. While the flag
 * is set, any combat the hero takes part in, whether it attacks or is attacked, deals 2 Magic
 * damage from the hero to the opposing card.
 */
using UnityEngine;
//Threbin
public class CombatMagicRetaliationHero : SpecificCard
{
	public CombatMagicRetaliationHero() { }
	
	public override void Init()
	{
		parent.cardName = "Threbin";

		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Human | UsableBy.Priest;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 26;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost()
	{
		return 3;
	}

	public override bool CanUseAbility()
	{
		return true;
	}
	public override void OnUseAbility()
	{
		usedAbility = true;
	}
	public override void OnTurnStart()
	{
		usedAbility = false;
	}
	public override void OnEnterCombat(ShadowEraCard attacker, ShadowEraCard target)
	{
		if(!usedAbility) return;
		
		// Combats that do not involve the hero, and combats between two cards on the same side,
		// are ignored.
		if(attacker != parent && target != parent) return;
		
		if(attacker.ownerSide == target.ownerSide) return;
		
		// The damage goes to whichever of the two cards is not the hero, unless that card is
		// immune to shadow abilities.
		if(attacker == parent) {
			if(!target.cardScript.IsImmuneToShadowAbilities()) {
				target.Damage(2, 0, parent, false, false, AttackTypeEnum.Magic);
			}
		}else {
			if(!attacker.cardScript.IsImmuneToShadowAbilities()) {
				attacker.Damage(2, 0, parent, false, false, AttackTypeEnum.Magic);
			}
		}
	}
	
	bool usedAbility;
}
