/// <summary>
/// A 3-cost 2/2 Undead ally that deals 2 damage when destroyed. OnDamage records a lethal hit that
/// has a known source. OnDestroyed later aims the 2 damage at that source, or at the current side's
/// hero when nothing was recorded.
/// </summary>
public class LethalRetaliationTwoDamageCard : SpecificCard
{
    /// <summary>
    /// Set only by a hit whose damage is at least the current health, such as 2 damage on 2 health;
    /// a 1-damage hit leaves it unchanged.
    /// </summary>
    private DamageInfo lastLethalDamage;

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Shadow;
        parent.cardType = CardTypeEnum.Ally;
        parent.cardSubType = CardSubTypeEnum.Undead;
        parent.castCost = 3;
        parent.maxHealth = 2;
        parent.attack = 2;
    }

    public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
    {
        if(!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }


        if(damagedCard != parent)
        {
            return;
        }

        if (di.damage < parent.curHealth)
        {
            return;
        }

        if (di.source == null)
        {
            return;
        }

        // OK, it's going to die.
        lastLethalDamage = di;
    }

    public override void OnDestroyed(ShadowEraCard card)
    {
        if (card != parent)
        {
            return;
        }

        if (!GameModel.CheckCanUsePassiveAbilities(parent))
        {
            return;
        }

        if (lastLethalDamage != null)
        {
            lastLethalDamage.source.Damage(2, 2f, parent);
        }
        else
        {
            GameModel.GetHero(GameModel.CurSide()).Damage(2, 2f, parent);
        }
    }
}
