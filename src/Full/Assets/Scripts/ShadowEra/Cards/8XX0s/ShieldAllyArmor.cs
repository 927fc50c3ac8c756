/*
 * Priest armor card whose 2-cost ability shields one friendly ally. The chosen ally is stored in
 * usedOn, and GetDamageReduction and CanBeDamaged then block all damage to it. The shield lasts
 * until OnTurnStart or a reset of that ally clears the field.
 */
using System.Collections.Generic;   
using UnityEngine; 
#pragma warning disable 168
#pragma warning disable 219
public class ShieldAllyArmor : SpecificCard
{
    /// <summary>
    /// The shielded ally, or null when there is none; with null, no card matches the checks below,
    /// so nothing is protected.
    /// </summary>
    ShadowEraCard usedOn;
    
    public ShieldAllyArmor() {
    }

    //--------------------------------
    // Init
    //--------------------------------
    public override void Init() 
    {
        parent.rarity=RarityEnum.Epic;
        parent.usableBy=UsableBy.Priest;
        parent.cardType=CardTypeEnum.Item;
        parent.cardSubType=CardSubTypeEnum.Armor;
        parent.castCost=5;
        parent.defense=3;
        parent.durability=3;
        parent.usesShadowEnergy=true;
    }
    
    //--------------------------------
    // AbilityCost
    //--------------------------------
    public override int AbilityCost()
    {
        return 2;
    }

    //--------------------------------
    // CanUseAbility
    //--------------------------------
    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count>0;
    }

    //--------------------------------
    // GetAbilityTargets
    //--------------------------------
    public override List<ShadowEraCard> GetAbilityTargets()
    {    
        return GetTargets_FriendlyAllies();    
    }

    //--------------------------------
    // NumberOfAbilityTargets
    //--------------------------------
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    
    //--------------------------------
    // OnUseAbility
    //--------------------------------
    public override void OnUseAbility()
    {
        usedOn=targets[0];
        // The shield takes hold as soon as usedOn is assigned; DoEffect only plays
        // "sfx/HolyShieldPriest" on the target with 4f.
        DoEffect("sfx/HolyShieldPriest", targets[0], 4f);
    }
    
    //--------------------------------
    // StartTargeting
    //--------------------------------
    public override void StartTargeting()
    {
        MoveToCastPosition();
        MoveCameraToPlayer();
    }


    //--------------------------------
    // GetDamageReduction
    //--------------------------------
    public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if ( check!=usedOn ) {
            return 0;
        }
        // The reduction equals the whole incoming damage for the shielded ally, so 3 damage is
        // reduced by 3; any other card gets 0.
        return damage;
    }
    
    //--------------------------------
    // CanBeDamaged
    //--------------------------------
    public override bool CanBeDamaged(ShadowEraCard check)
    {
        // Mirrors GetDamageReduction: only the shielded ally reports that it cannot be damaged.
        if ( check!=usedOn ) {
            return true;
        }
        return false;
    }
    
    //--------------------------------
    // OnTurnStart
    //--------------------------------
    public override void OnTurnStart()
    {
        usedOn=null;
    }
    
    //---------------------------------
    // OnCardReset
    //---------------------------------
    public override void OnCardReset(ShadowEraCard card)
    {
        // A reset of the shielded ally drops the shield early, so a card that is reset keeps no
        // protection.
        if ( card==usedOn ) {
            usedOn=null;
        }
    }
}
