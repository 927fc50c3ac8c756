/// <summary>
/// Uncommon rogue ally costing 2, with 1 attack and 2 health. It has stealth while its passives and
/// stealth are usable. For 3 energy it takes one enemy artifact whose card number and set match
/// none of the owner's items. The artifact runs its destroy and kill hooks, changes owner and is
/// cast again on this side. This ally is then reset, taken out of play and shuffled into its
/// original owner's deck.
/// </summary>
public class StealthAllyItemSwap : SpecificCard
{
    public StealthAllyItemSwap()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 2;
        parent.attack = 1;
        parent.maxHealth = 2;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneAlly();
    }

    public override bool CheckHasStealth(ShadowEraCard check)
    {
        // Stealth applies only to this ally itself, and only when both passives and stealth are
        // allowed for it.
        if (!GameModel.CheckCanUsePassiveAbilities(parent))
            return false;

        if (check != parent)
            return false;

        if (!GameModel.CheckCanUseStealth(parent))
            return false;

        return true;
    }

    public override int AbilityCost()
    {
        return 3;
    }

    public override int NumberOfAbilityTargets()
    {
        return 1;
    }

    public override System.Collections.Generic.List<ShadowEraCard> GetAbilityTargets()
    {
        System.Collections.Generic.List<ShadowEraCard> result = new System.Collections.Generic.List<ShadowEraCard>();

        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            ShadowEraCard card = GameModel.GetEnemyItem(i);
            // Enemy items of any subtype other than Artifact are skipped.
            if (card.cardSubType != CardSubTypeEnum.Artifact)
                continue;

            // An artifact matching one of the owner's items by number and set is excluded, so the
            // owner never gets a second copy this way.
            bool duplicate = false;
            for (int j = 0; j < GameModel.ItemsCount(); j++)
            {
                if (GameModel.GetItem(j).IsCardNumber(card.cardNumber, card.cardSet))
                    duplicate = true;
            }

            if (!duplicate)
                result.Add(card);
        }

        return result;
    }

    public override bool CanUseAbility()
    {
        return GetAbilityTargets().Count > 0;
    }

    public override void OnUseAbility()
    {
        MoveCameraToAll();
        // Removal, OnDestroyed and OnKilled all run while the artifact still belongs to the enemy.
        // Only then does its owner change before AddItem and OnCast, so its effects end on the old
        // side and start on the new one.
        GameModel.RemoveItem(targets[0]);
        targets[0].cardScript.OnDestroyed(targets[0]);
        targets[0].OnKilled();
        targets[0].ownerSide = parent.ownerSide;
        GameModel.AddItem(targets[0]);
        targets[0].OnCast();

        parent.ResetCard();
        GameModel.RemoveAlly(parent);
        // The owner goes back to originalOwner before AddDeck, so the ally lands in the deck it
        // came from.
        parent.ownerSide = parent.originalOwner;
        GameModel.AddDeck(parent);

        // The seed is both deck sizes plus both heroes' current health; e.g. 10 + 12 + 20 + 18
        // gives 60, so the same state shuffles the same way.
        int seed = GameModel.DeckCount() + GameModel.EnemyDeckCount() + 
            GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
        GameModel.ShuffleDeck(parent.originalOwner, seed);
    }
}
