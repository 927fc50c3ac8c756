/*
 * Mage weapon card whose 1-cost ability strips up to 2 durability from one armor or weapon item on
 * either side. GetAbilityTargets gathers those items the hero can target, and CanUseAbility
 * requires at least one. OnUseAbility applies the drain to the chosen target.
 */
using System.Collections.Generic;   
#pragma warning disable 168
#pragma warning disable 219
public class DurabilityDrainWeapon : SpecificCard
{

    public DurabilityDrainWeapon() {
    }

    //--------------------------------
    // Init
    //--------------------------------
    public override void Init() 
    {
        parent.rarity=RarityEnum.Rare;
        parent.usableBy=UsableBy.Mage;
        parent.cardType=CardTypeEnum.Item;
        parent.cardSubType=CardSubTypeEnum.Weapon;
        parent.castCost=4;
        parent.attack=1;
        parent.durability=2;
        parent.usesShadowEnergy=true;
    }
    
    //--------------------------------
    // StartTargeting
    //--------------------------------
    public override void StartTargeting()
    {
        // The camera shows the whole board because targets can be on the enemy side as well as the
        // player's.
        MoveToCastPosition();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }
    
    //--------------------------------
    // NumberOfAbilityTargets
    //--------------------------------
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    
    //--------------------------------
    // AbilityCost
    //--------------------------------
    public override int AbilityCost()
    {
        return 1;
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
        List<ShadowEraCard> retval=new List<ShadowEraCard>();
        ShadowEraCard hero=GameModel.GetHero();
        // Own items are scanned first, then the enemy's. Each must pass CanBeTargetedBy for
        // GameModel.GetHero() and be Armor or Weapon, so this weapon itself can appear when it
        // passes the check.
        for ( int i=0;i<GameModel.ItemsCount();i++ ) {
            ShadowEraCard check=GameModel.GetItem(i);
            if ( check.CanBeTargetedBy(hero) ) {
                if ( check.cardSubType==CardSubTypeEnum.Armor || check.cardSubType==CardSubTypeEnum.Weapon ) {
                    retval.Add(check);
                }    
            }
        }
        
        for ( int i=0;i<GameModel.EnemyItemsCount();i++ ) {
            ShadowEraCard check=GameModel.GetEnemyItem(i);
            if ( check.CanBeTargetedBy(hero) ) {
                if ( check.cardSubType==CardSubTypeEnum.Armor || check.cardSubType==CardSubTypeEnum.Weapon ) {
                    retval.Add(check);
                }     
            }
        }
        return retval;
    }

    //--------------------------------
    // OnUseAbility
    //--------------------------------
    public override void OnUseAbility()
    {
        targets[0].DecreaseDurability();
        // The second decrement happens only if durability is still above 0: 3 becomes 1, 2 becomes
        // 0, and 1 stops at 0 after a single decrement.
        if ( targets[0].durability>0 ) {
            targets[0].DecreaseDurability();
        }    
    }
}
