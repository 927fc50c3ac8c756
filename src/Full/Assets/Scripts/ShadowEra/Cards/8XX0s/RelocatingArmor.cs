/*
 * Elemental armor card whose 3-cost ability moves an attachment to a new host and re-casts it for
 * the armor's owner. The two targets are chosen in stages: GetAbilityTargets first offers every
 * attachment, then, based on the one chosen, offers a hero or that attachment's own targets.
 * OnUseAbility acts once both are set and clears the list.
 */
using System.Collections.Generic;   
using UnityEngine; 
#pragma warning disable 168
#pragma warning disable 219
public class RelocatingArmor : SpecificCard
{

    public RelocatingArmor() {
    }

    //--------------------------------
    // Init
    //--------------------------------
    public override void Init() 
    {
        parent.rarity=RarityEnum.Epic;
        parent.usableBy=UsableBy.Elemental;
        parent.cardType=CardTypeEnum.Item;
        parent.cardSubType=CardSubTypeEnum.Armor;
        parent.castCost=5;
        parent.defense=2;
        parent.durability=3;
        parent.usesShadowEnergy=true;
    }

    //--------------------------------
    // AbilityCost
    //--------------------------------
    public override int AbilityCost()
    {
        return 3;
    }
    
    //--------------------------------
    // NumberOfAbilityTargets
    //--------------------------------
    public override int NumberOfAbilityTargets()
    {
        return 2;
    }
    
    //--------------------------------
    // CanUseAbility
    //--------------------------------
    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }

    //--------------------------------
    // StartTargeting
    //--------------------------------
    public override void StartTargeting()
    {
        MoveToCastPosition();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
    }

    //--------------------------------
    // GetAbilityTargets
    //--------------------------------
    public override List<ShadowEraCard> GetAbilityTargets()
    {    
        List<ShadowEraCard> retval=new List<ShadowEraCard>();
        if ( targets.Count==0 ) {
            // Stage one, with nothing chosen yet: every attachment from
            // GetTargets_AllAttachments(parent) is offered.
            return GetTargets_AllAttachments(parent);
        } else if ( targets[0].NumberOfTargets()==0 ) {
            // An attachment that takes no targets of its own can only move to a hero. If it sits
            // on a card of its owner's side, GameModel.GetHero() is offered; otherwise
            // GameModel.GetEnemyHero() is.
            if ( targets[0].attachedTo.ownerSide==targets[0].ownerSide ) {
                bool addHero=true;
                // A hero already carrying a card with the same number and set is left out, so this
                // move cannot give a hero a second copy; with none left, the list is empty.
                for ( int i=0;i < GameModel.GetHero().attachedCards.Count;i++ ) {
                    if ( GameModel.GetHero().attachedCards[i].IsCardNumber(targets[0].cardNumber, targets[0].cardSet) ) {
                        addHero= false; 
                    }
                }
                if ( addHero) {
                    retval.Add(GameModel.GetHero());
                }
                
            } else {
                bool addEnemyHero=true;
                for ( int i=0;i < GameModel.GetEnemyHero().attachedCards.Count;i++ ) {
                    if ( GameModel.GetEnemyHero().attachedCards[i].IsCardNumber(targets[0].cardNumber, targets[0].cardSet) ) {
                        addEnemyHero= false;    
                    }
                }
                if ( addEnemyHero) {
                    retval.Add(GameModel.GetEnemyHero());
                }
            }
        } else {
            // The attachment's own GetTargets is called while it temporarily carries the armor
            // owner's side, so its targets are computed as if that owner were casting it; the real
            // side is restored right after.
            int tmp=targets[0].ownerSide;
            targets[0].ownerSide=parent.ownerSide;
            retval=targets[0].GetTargets();     
            targets[0].ownerSide=tmp;           
        }
        return retval;
    }

    //--------------------------------
    // OnUseAbility
    //--------------------------------
    public override void OnUseAbility()
    {    
        // Nothing happens until both the attachment and its new host are set; after the re-cast
        // the target list is cleared for the next use.
        if ( targets.Count==2 ) {
            targets[0].attachedTo.RemoveAttachedCard(targets[0], true);
            targets[0].ownerSide=parent.ownerSide;// moves ownership to this armor's owner
            targets[0].SetTarget(targets[1]);
            targets[0].OnCast(); // reinvokes effect
            targets.Clear();
        }
    }
}
