/// <summary>
/// Rare rogue ally with cost 4, 3 attack and 4 health. When shadow energy is used on the other
/// side's turn and its passives are usable, it moves one card from the hand that GameModel.GetHand
/// reads into the graveyard.
/// </summary>
public class AllyRandomDiscardOnEnergyUse : SpecificCard
{
    public AllyRandomDiscardOnEnergyUse()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 3;
        parent.maxHealth = 4;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly();
    }

    public override void OnUsedShadowEnergy(ShadowEraCard card)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(parent)) return;

        if (GameModel.CurSide() == parent.ownerSide) return;
        // An empty hand stops here, which also keeps the modulo below from dividing by zero.
        if (GameModel.HandCount() == 0) return;

        int target;

        // The index is 613, plus qid when mid is 0 (else mid), plus the deck count, modulo the
        // hand size; e.g. mid 5, deck 10, hand 4 gives 628 % 4 = 0.
        if (GameManager.mid == 0)
            target = (613 + GameManager.qid + GameModel.DeckCount()) % GameModel.HandCount();
        else
            target = (613 + GameManager.mid + GameModel.DeckCount()) % GameModel.HandCount();

        ShadowEraCard discard = GameModel.GetHand(target);

        GameModel.RemoveHand(discard);
        GameModel.AddGraveyard(discard);
        // The discard notice is sent only after the card is already in the graveyard, and it
        // carries the discarded card's owner side.
        GameModel.OnDiscardFromHand(discard.ownerSide);
    }
}
