/*
 * Defines a hero whose ability sets a flag that the two attack hooks read until OnTurnStart clears
 * it. While the flag is set, allies on the hero's side gain 1 attack and the Fire attack type, and
 * allies on the other side lose 1 attack. Both hooks skip non-ally cards and cards immune to
 * shadow abilities.
 */
using UnityEngine;
//Raikka Spellseeker
public class AllyAttackElementHero : SpecificCard
{
	public AllyAttackElementHero() { }
	
	public override void Init()
	{
		parent.cardName = "Raikka Spellseeker";

		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow | UsableBy.Mystic;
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
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if(!usedAbility)
			return 0;
		if(card.cardType != CardTypeEnum.Ally)
			return 0;

		if(card.cardScript.IsImmuneToShadowAbilities()) {
			return 0;
		}

		// Same side as the hero gives +1 and any other side gives -1; for example, a friendly
		// 2-attack ally reads 3 and an enemy 2-attack ally reads 1.
		if(card.ownerSide == parent.ownerSide)
			return 1;
		else
			return -1;
	}
	
	public override AttackTypeEnum GetAttackTypeChange(ShadowEraCard card)
	{
		if(!usedAbility)
			return AttackTypeEnum.None;
		if(card.cardType != CardTypeEnum.Ally)
			return AttackTypeEnum.None;

		if(card.cardScript.IsImmuneToShadowAbilities()) {
			return AttackTypeEnum.None;
		}

		if(card.ownerSide == parent.ownerSide)
			return AttackTypeEnum.Fire;
		// Enemy allies get None here, and sf007's test expects them to keep their own attack type.
		return AttackTypeEnum.None;
	}
	
	/// <summary>
	/// Set by OnUseAbility and read by both attack hooks.
	/// </summary>
	bool usedAbility;
}
