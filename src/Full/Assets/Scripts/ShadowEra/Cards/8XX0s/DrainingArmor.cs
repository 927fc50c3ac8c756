/*
 * Mage armor card that trades hero health for cards. The hero loses 1 health at each turn start,
 * and a free, untargeted ability costs 2 health for two draws. The owner also draws two whenever
 * shadow energy is used while the current side is not the owner's.
 */
using UnityEngine; 
#pragma warning disable 168
#pragma warning disable 219
public class DrainingArmor : SpecificCard
{
    public DrainingArmor() {
    }

    //--------------------------------
    // Init
    //--------------------------------
    public override void Init() 
    {
        parent.rarity=RarityEnum.Epic;
        parent.usableBy=UsableBy.Mage;
        parent.cardType=CardTypeEnum.Item;
        parent.cardSubType=CardSubTypeEnum.Armor;
        parent.castCost=7;
        parent.defense=2;
        parent.durability=4;
        parent.usesShadowEnergy=true;
    }
    
    //---------------------------------------
    // OnTurnStart
    //---------------------------------------
    public override void OnTurnStart()
    {
        // No condition is checked here, so each OnTurnStart call costs GameModel.GetHero() 1
        // health.
        GameModel.GetHero().Damage(1);
    }

    //--------------------------------
    // CanUseAbility
    //--------------------------------
    public override bool CanUseAbility()
    {
        // The ability is always usable, with zero cost and zero targets, so it resolves without
        // any target being chosen.
        return true;
    }

    //--------------------------------
    // AbilityCost
    //--------------------------------
    public override int AbilityCost()
    {
        return 0;
    }

    //--------------------------------
    // NumberOfAbilityTargets
    //--------------------------------
    public override int NumberOfAbilityTargets()
    {
        return 0;
    }

    //--------------------------------
    // OnUseAbility
    //--------------------------------
    public override void OnUseAbility()
    {
        GameModel.GetHero().Damage(2);
        GameModel.Draw(parent.ownerSide);
        GameModel.Draw(parent.ownerSide);
    }
    
    //---------------------------------
    // OnUsedShadowEnergy
    //---------------------------------
    public override void OnUsedShadowEnergy(ShadowEraCard card)
    {
        // Only shadow energy spent while the current side differs from the armor's owner triggers
        // the draws; the owner's own use draws nothing.
        if ( GameModel.CurSide()!=parent.ownerSide ) {
            GameModel.Draw(parent.ownerSide);
            GameModel.Draw(parent.ownerSide);
        }
    }   
}
