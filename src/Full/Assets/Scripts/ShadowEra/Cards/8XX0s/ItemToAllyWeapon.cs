/*
 * Mage weapon card whose 1-cost ability turns one of its owner's items into a plain ally with 2
 * attack and 4 health. GetAbilityTargets lists own items the hero can target, and CanUseAbility
 * requires at least one. OnUseAbility rebuilds the chosen card in place and moves it among the
 * allies.
 */
using System.Collections.Generic;   
#pragma warning disable 168
#pragma warning disable 219
public class ItemToAllyWeapon : SpecificCard
{

    public ItemToAllyWeapon() {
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
        parent.durability=3;
        parent.usesShadowEnergy=true;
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
    // StartTargeting
    //--------------------------------
    public override void StartTargeting()
    {
        MoveToCastPosition();
        MoveCameraToPlayer();
    }

    //--------------------------------
    // NumberOfAbilityTargets
    //--------------------------------
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    //--------------------------------
    // GetAbilityTargets
    //--------------------------------
    public override List<ShadowEraCard> GetAbilityTargets()
    {
        List<ShadowEraCard> retval=new List<ShadowEraCard>();
        // Only own items are scanned; because this weapon is itself an item, it can be picked when
        // it passes CanBeTargetedBy.
        for ( int i=0;i<GameModel.ItemsCount();i++ ) {
            ShadowEraCard check=GameModel.GetItem(i);
            if ( check.CanBeTargetedBy(GameModel.GetHero()) ) {
                if ( check.cardType==CardTypeEnum.Item ) {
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
        // The item's own OnDestroyed runs before its script is replaced, because afterwards the
        // card has only the plain SpecificCard behavior. Card 129 of Prophecies is exempt from
        // that call.
        if ( !targets[0].IsCardNumber(129, CardSet.Prophecies) ) {
            targets[0].cardScript.OnDestroyed(targets[0]);
        }
        GameModel.RemoveItem(targets[0]);
        targets[0].cardType=CardTypeEnum.Ally;
        // Swapping in a bare SpecificCard drops every effect of the former item, and the new stats
        // override its old values.
        targets[0].cardScript=new SpecificCard();
        targets[0].baseAttack=2;
        targets[0].attack=2;
        targets[0].baseHealth=4;
        targets[0].maxHealth=4;
        targets[0].curHealth=4;
        // summonedAlready is set before AddAlly; UpdateAttack and UpdateHealth are called only
        // after the card is among the allies.
        targets[0].summonedAlready=true;
        GameModel.AddAlly(targets[0]);
        
        targets[0].UpdateAttack();
        targets[0].UpdateHealth();
    }
}
#pragma warning restore 168
#pragma warning restore 219
