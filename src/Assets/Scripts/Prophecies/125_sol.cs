public class DrawOnUseArtifact : SpecificCard
{
	/// <summary>
	/// GOAT
	/// DrawOnUseArtifact
	/// Cagwheel
	/// PROPHECIES
	/// Common
	/// Neutral
	/// Item
	/// Artifact
	/// 3
	/// ()
	/// 1 if ARTIFACT is using Shadow Energy, instead: discard defending card and whoever used this ability draws one card.
	/// </summary>
	public override void Init()
    {
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Neutral;
        parent.cardType = CardTypeEnum.Item;
        parent.cardSubType = CardSubTypeEnum.Artifact;
        parent.castCost = 3;
        parent.usesShadowEnergy = true;
		parent.usableByAnyone = true;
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
        return 1;
    }

    /*	Check	*/
    public override bool CanUseAbility()
	{
		// An empty deck leaves nothing to draw, and a full hand leaves no room, so the ability is
		// refused in both cases.
		if (GameModel.DeckCount() <= 0) { return false; }
		if (GameModel.HandCount() >= GameModel.MaxHandSize()) { return false; }
		{ return true; }
	}

	/*  After Events  */
    public override void OnUseAbility()
    {
		// The card is usable by anyone, so the current side draws, not necessarily the owner.
		GameModel.Draw(GameModel.CurSide());
    }
}
