/// <summary>
/// Common rogue attachment costing 4, cast onto the caster's hero when CanCastAttachmentOnHero
/// allows. While attached, it draws its owner a card each time a card is discarded from a hand on
/// the other side.
/// </summary>
public class HeroAttachmentDrawOnDiscard : SpecificCard
{
    public HeroAttachmentDrawOnDiscard()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.cardSubType = CardSubTypeEnum.Attachment;
        parent.castCost = 4;
    }

    public override bool CanCast()
    {
        return CanCastAttachmentOnHero();
    }

    public override void OnCast()
    {
        GameModel.GetHero().AttachCard(parent);
    }

    public override void OnDiscardFromHand(int side)
    {
        // Discards from the owner's own side are ignored; only the opposing side's discards
        // trigger the draw.
        if (side == parent.ownerSide)
            return;

        GameModel.Draw(parent.ownerSide);
    }
}
