public class ResourceOnTurnEndItem : SpecificCard
{
	/// <summary>
	/// GOAT
	/// ResourceOnTurnEndItem
	/// Abyssal Lighthouse
	/// PROPHECIES
	/// Rare
	/// Neutral
	/// Item
	/// Artifact
	/// 3
	/// (ITEM) at the end of the turn CREATE 1 RESOURCE once. If this card is destroyed, remove a resource you control from the game.
    /// </summary>
	public bool used;
	private ShadowEraCard resource;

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

	/*	After Effects	*/
	public override void OnCast()
	{
		used = false;
        GameModel.AddItem(parent);
    }

	public override void OnTurnEnd()
	{
		if (parent.cardType != CardTypeEnum.Item) { return; } // This does some weird stuff otherwise.
		// used limits the bonus to the first turn end after the cast, and OnCast resets it.
		if (!used)
		{
			GameModel.CreateResource( parent.ownerSide );
			used = true;
		}
	}

	public override void OnDestroyed(ShadowEraCard card)
	{
		// OnDestroyed is also called for other cards, so only this card's own destruction removes
		// a resource.
		if (card != parent) { return; }
		if (parent.cardType != CardTypeEnum.Item) { return; } // This does some weird stuff otherwise.
		// The owner's resource at the last index, count - 1, is removed from the game.
		GameModel.RemoveFromTheGame(GameModel.GetResource(parent.ownerSide, GameModel.ResourcesCount(parent.ownerSide) - 1));
	}
}
