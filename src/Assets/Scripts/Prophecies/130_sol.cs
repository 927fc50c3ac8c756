public class DoubleMillItem : SpecificCard
{
	/// <summary>
	/// GOAT
	/// DoubleMillItem
	/// Gurgling Gillfruff
	/// PROPHECIES
	/// Rare
	/// Neutral
	/// Item
	/// Artifact
	/// 3
	/// ()
	/// A player discards the top card of their DECK. If there is not a card in their DECK. That player receives one damage. All effects from cards in discard are irrelevant.
	/// </summary>
	public override void Init()
	{
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}
    
	/*	Cast Conditions	*/
    public override bool CanCast()
    {
        return CanCastOnlyOneItem();
    }

	/*	After Events	*/
	public override void OnCast()
	{
		GameModel.AddItem(parent);
    }

    /*  Get Events  */
    public override int AbilityCost()
    {
        return 3;
    }
       
    /*	Check	*/
    public override bool CanUseAbility()
    {
        // The ability is always usable, because an empty deck is handled inside it by dealing
        // damage instead.
        return true;
    }

    /*  After Events  */
    public override void OnUseAbility()
    {
        // The current side goes first, then the opponent, and each side either loses its top card
        // or its hero takes 1 damage.
        if (GameModel.DeckCount() > 0)
        {
            // The top card sits at the last index.
            ShadowEraCard topCard = GameModel.GetDeck(GameModel.DeckCount() - 1);
            GameModel.RemoveDeck(topCard);
            GameModel.AddGraveyard( topCard );
            GameModel.OnDiscardFromDeck( GameModel.CurSide() );
        }
        else
        {
            ShadowEraCard hero = GameModel.GetHero();
            // With no hero set, the empty deck damage is skipped.
            if (hero != null)
            {
                hero.Damage(1, 0, null, false, true, AttackTypeEnum.EmptyDeck);
            }
        }

        if (GameModel.EnemyDeckCount() > 0)
        {
            ShadowEraCard topCard = GameModel.GetEnemyDeck(GameModel.EnemyDeckCount() - 1);
            GameModel.RemoveDeck(topCard);
            GameModel.AddGraveyard(topCard);
            GameModel.OnDiscardFromDeck(1 - GameModel.CurSide());
        }
        else
        {
            ShadowEraCard hero = GameModel.GetEnemyHero();
            if (hero != null)
            {
                hero.Damage(1, 0, null, false, true, AttackTypeEnum.EmptyDeck);
            }
        }
    }
}
