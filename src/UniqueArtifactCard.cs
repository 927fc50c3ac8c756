/****************************
 * Fortuna's Crystallization
 * 'While equipped, reveal the enemy's hand.'
 *****************************/
public class UniqueArtifactCard : SpecificCard
{
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}

	public override bool CanCast()
	{
		// check duplicates
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			if ( (GameModel.GetItem(i).cardNumber == parent.cardNumber)
				&& (GameModel.GetItem(i).cardSet == parent.cardSet))
			{
				return false;
			}
		}
		return true;
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	// AI.
	public override float AI_ActionScore()
	{
		// The AI gives this a high score when it can be cast and a strongly negative one
		// otherwise.
		if (CanCast()) {
			return 100.0f;
		}

		return -100.0f;
	}

	public override bool CanViewEnemyHand(int checkSide)
	{
		// Only the owning side sees the opposing hand; ownerSide is read at call time, so the
		// check follows the card's current owner.
		if (checkSide == parent.ownerSide) {
			return true;
		}
		return false;
	}
}
