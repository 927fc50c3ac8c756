/*
 * Warrior armor card. Its 2-cost ability grants haste to allies in play and, through usedAbility,
 * to allies its owner summons later that turn. The armor also regains durability when its hero
 * gains shadow energy, and it deals 5 damage to that hero when destroyed.
 */
using UnityEngine; 
#pragma warning disable 168
#pragma warning disable 219
public class HasteGrantingArmor : SpecificCard
{
    /// <summary>
    /// Set by OnUseAbility and cleared by OnTurnEnd, so haste on summon lasts only until the end of
    /// the turn the ability was used.
    /// </summary>
    public bool usedAbility=false;
    public HasteGrantingArmor() {
    }
    
    //--------------------------------
    // Init
    //--------------------------------
    public override void Init() 
    {
        parent.rarity=RarityEnum.Epic;
        parent.usableBy=UsableBy.Warrior;
        parent.cardType=CardTypeEnum.Item;
        parent.cardSubType=CardSubTypeEnum.Armor;
        parent.castCost=7;
        parent.defense=3;
        parent.durability=5;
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
        return true;
    }
    
    //---------------------------------
    // OnGainedShadowEnergy
    //---------------------------------
    public override void OnGainedShadowEnergy(ShadowEraCard card)
    {
        if ( card!=GameModel.GetHero(parent) ) {
            return;
        }
        // Regeneration is capped at 5: durability 3 becomes 4, while 5 stays 5.
        if ( parent.durability < 5 ) {
            parent.durability++;
            parent.UpdateDurability();
        }
    }
    
    //---------------------------------------
    // OnDestroyed
    //---------------------------------------
    public override void OnDestroyed(ShadowEraCard card)
    {
        // Only this armor's own destruction costs its hero 5 health; other destroyed cards are
        // ignored.
        if ( card!=parent ) {
            return;
        }
        GameModel.GetHero(card).Damage(5);
    }
    
    //--------------------------------
    // OnUseAbility
    //--------------------------------
    public override void OnUseAbility()
    {
        usedAbility=true;
        for ( int i=0; i<GameModel.AlliesCount();i++ ) {
            ShadowEraCard ally=GameModel.GetAlly(i);
            ally.BenefitFromHaste();
        }
    }
    
    //---------------------------------------
    // OnSummoned
    //---------------------------------------
    public override void OnSummoned(ShadowEraCard card)
    {
        if ( card.ownerSide!=parent.ownerSide ) {
            return;
        }
        // Without the ability used this turn a new ally gains nothing here; non-ally cards and the
        // other side's summons are ignored too.
        if ( !usedAbility ) {
            return;
        }
        if ( card.cardType!=CardTypeEnum.Ally ) {
            return;
        }
        card.BenefitFromHaste();
    }
    
    //---------------------------------------
    // OnTurnEnd
    //---------------------------------------
    public override void OnTurnEnd()
    {
        usedAbility=false;
    }
}
