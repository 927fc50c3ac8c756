/*
 * Hunter armor card that draws its owner a card for each enemy ally killed in combat. OnDamage
 * records enemy allies struck in combat by lethal damage, and OnDestroyed turns a recorded ally
 * into one draw. The record is cleared at every turn start and turn end.
 */
using System.Collections.Generic;   
using UnityEngine; 
#pragma warning disable 168
#pragma warning disable 219
public class DrawOnAllyKillArmor : SpecificCard
{
    /// <summary>
    /// Allies judged lethally hit in combat; an entry becomes a draw only if that ally's
    /// OnDestroyed arrives before the list is cleared.
    /// </summary>
    List<ShadowEraCard> alliesToDrawCardFor=new List<ShadowEraCard>();
    
    public DrawOnAllyKillArmor() {
    }

    //--------------------------------
    // Init
    //--------------------------------
    public override void Init() 
    {
        parent.rarity=RarityEnum.Rare;
        parent.usableBy=UsableBy.Hunter;
        parent.cardType=CardTypeEnum.Item;
        parent.cardSubType=CardSubTypeEnum.Armor;
        parent.castCost=4;
        parent.defense=1;
        parent.durability=4;
    }

    //--------------------------------
    // OnDamage
    //--------------------------------
    public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
    {
        if ( damagedCard.cardType!=CardTypeEnum.Ally ) {
            return;
        }
        if ( damagedCard.ownerSide==parent.ownerSide ) {
            return;
        }
        // Lethal means damage of at least curHealth as seen here: 1 damage on a 1-health ally is
        // recorded, 1 damage on a 2-health ally is not.
        if ( di.damage<damagedCard.curHealth ) {
            return;
        }
        if ( !GameModel.gameData.inCombat ) {
            return;
        }
        alliesToDrawCardFor.Add(damagedCard);
    }
    
    //--------------------------------
    // OnDestroyed
    //--------------------------------
    public override void OnDestroyed(ShadowEraCard card)
    {
        if ( card.cardType!=CardTypeEnum.Ally ) {
            return;
        }
        if ( card.ownerSide==parent.ownerSide ) {
            return;
        }
        // Removing the entry after drawing limits each recorded ally to one draw. Destroyed allies
        // that were never recorded, such as those killed outside combat, give none.
        if ( alliesToDrawCardFor.Contains(card) ) {
            GameModel.Draw(parent.ownerSide);
            alliesToDrawCardFor.Remove(card);
        }
    }
    
    //--------------------------------
    // OnTurnStart
    //--------------------------------
    public override void OnTurnStart()
    {
        alliesToDrawCardFor.Clear();
    }
    
    //--------------------------------
    // OnTurnEnd
    //--------------------------------
    public override void OnTurnEnd()
    {
        alliesToDrawCardFor.Clear();
    }
}
