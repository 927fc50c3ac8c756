/*
 * Sets up a 1-attack, 2-health ally that costs 2 and has keyword flags for stealth and for being
 * unable to block; it can always be cast.
 */
using UnityEngine;

 // Nightshade Kitten
 // Ally 1 2 2, Rogue, Common
 // STEALTH - Can't block.



public class NightshadeAlly : SpecificCard
{
    public NightshadeAlly(  )
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;

        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 2;
        parent.attack = 1;
        parent.maxHealth = 2;
        parent.curHealth = 2;

        parent.keywords = KeywordAbilities.Stealth |
                          KeywordAbilities.CantBlock;
    }

    public override bool CanCast()
    {
        return true;
    }
}
