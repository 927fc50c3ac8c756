/// <summary>
/// Common rogue attachment costing 3, cast onto the caster's hero. It lowers the summoning cost of
/// its owner's rogue allies by 1, by reporting a negative cost increase.
/// </summary>
public class HeroAttachmentSummonDiscount : SpecificCard
{
    public HeroAttachmentSummonDiscount()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        return CanCastAttachmentOnHero();
    }

    public override void OnCast()
    {
        GameModel.GetHero().AttachCard(parent);
    }

    public override int GetSummoningCostIncrease(ShadowEraCard card)
    {
        // Any other side, class or card type gets 0. A rogue ally of the owner with cast cost 4
        // gets -1, so its summoning cost becomes 3.
        if (card.ownerSide != parent.ownerSide) return 0;
        if (card.usableBy != UsableBy.Rogue) return 0;
        if (card.cardType != CardTypeEnum.Ally) return 0;

        return (-1);
    }
}
