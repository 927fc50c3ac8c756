using UnityEngine;
using System.Collections.Generic;

public class FireAttachmentAbility : SpecificCard
{
    // Card Number: 61
    /* Usable By: Priest
       Card Type: Ability - Attachment
       Casting Cost: 3
       Abilities: Attach an allied ally. Whenever the attached ally attacks or is attacked, deal 1 Magic and 1 Fire damage to the other character. Prevent all Fire damage to the attached ally.
       Rarity: Common
       Card Set: Prophecies
     */
    public FireAttachmentAbility()
    {
		
    }
    
    public override void Init()
	{
		this.parent.rarity = RarityEnum.Common;
		this.parent.usableBy = UsableBy.Priest;
		this.parent.cardType = CardTypeEnum.Ability;
		this.parent.cardSubType = CardSubTypeEnum.Attachment;
		this.parent.castCost = 3;
	}
	
	public override bool CanCast(){
		return this.GetTargets().Count > 0;
	}
	
	public override List<ShadowEraCard> GetTargets(){
		return this.GetTargets_FriendlyAllies_ForAttachment();
	}
	
	public override int NumberOfTargets(){
		return 1;
	}
	
	public override void StartTargeting(){
		// Empties targets left from an earlier cast, since OnCast reads targets[0].
		this.targets.Clear();
		
		this.MoveToCastPosition();
		this.MoveCameraToPlayer();
	}
	
	public override void OnCast(){
		this.targets[0].AttachCard(this.parent);
	}
	
	/// <summary>
	/// Each combat involving the attached ally deals two separate 1-point hits to the other
	/// character, one Magic and one Fire. The attached ally is passed as the damage source.
	/// </summary>
	public override void OnEnterCombat(ShadowEraCard attacker, ShadowEraCard target){
		if (attacker == this.parent.attachedTo ){
			target.Damage(1, 0f, attacker, false, false, AttackTypeEnum.Magic);
			target.Damage(1, 0f, attacker, false, false, AttackTypeEnum.Fire);
		}else if (target == this.parent.attachedTo ){
			attacker.Damage(1, 0f, target, false, false, AttackTypeEnum.Magic);
			attacker.Damage(1, 0f, target, false, false, AttackTypeEnum.Fire);
		}	
	}
	
	/// <summary>
	/// Returning the full amount cancels Fire damage to the attached ally from any source. Other
	/// damage types pass through.
	/// </summary>
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType){
		if (check != this.parent.attachedTo )return 0;
		if (damageType != AttackTypeEnum.Fire)return 0;
		return damage;
	}
	
}
