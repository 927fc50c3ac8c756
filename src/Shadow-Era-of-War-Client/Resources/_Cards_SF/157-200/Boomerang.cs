/// <summary>
/// A neutral two-cost weapon that, after its owner's hero deals attack damage, takes itself off the
/// field and out of the graveyard, resets, and goes back into its original owner's deck ahead of
/// the cards already there. Its free ability makes the current side's hero attack the costliest
/// enemy ally.
/// </summary>
public class Boomerang : SpecificCard
{
	public override void Init()
	{
		parent.cardName = "Boooomerang";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Neutral;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 2;
		parent.attack = 2;
		parent.durability = 1;
		parent.usesShadowEnergy = true;
	}

	public override bool CanCast()
	{
		return true;
	}

	public override int AbilityCost()
	{
		return 0;
	}

	public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target)
	{
		// Only attacks made by the hero this weapon belongs to trigger the return.
		if (GameModel.GetHero(parent) != attacker)
		{
			return;
		}

		GameModel.RemoveItem(parent);
		GameModel.RemoveGraveyard(parent);

		parent.ResetCard();

		parent.ownerSide = parent.originalOwner;

		// Deck calls act on the current side, so the side is switched to the owner's and then
		// restored at the end.
		int currentSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);

		System.Collections.Generic.List<ShadowEraCard> cardsInDeck = new System.Collections.Generic.List<ShadowEraCard>();
		// Empties the deck into a list in its existing order, so the Boomerang can be added first
		// and the old cards re-added behind it.
		while (GameModel.DeckCount() > 0)
		{
			ShadowEraCard check = GameModel.GetDeck(0);
			cardsInDeck.Add(check);
			GameModel.RemoveDeck(check);
		}

		GameModel.AddDeck(parent);

		for (int i = 0; i < cardsInDeck.Count; i++)
		{
			GameModel.AddDeck(cardsInDeck[i]);
		}

		GameModel.SetCurSide(currentSide);
	}

	public override bool CanUseAbility()
	{
		return GetTargets_EnemyAllies().Count > 0;
	}

	public override void OnUseAbility()
	{
		ShadowEraCard maxCostCard = null;
		// The comparison is strict, so an ally costing 0 is never chosen and ties keep the first
		// ally found. For example, costs 3, 5, 5 pick the first 5.
		int maxCost = 0;
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			ShadowEraCard checkCard = GameModel.GetEnemyAlly(i);
			if (checkCard.castCost > maxCost)
			{
				maxCostCard = checkCard;
				maxCost = checkCard.castCost;
			}
		}

		if ((maxCostCard != null) && GameModel.GetHero().CanAttack(false) && maxCostCard.CanBeAttackedBy(GameModel.GetHero(), false))
		{
			GameModel.Attack(GameModel.GetHero(), maxCostCard, false);
		}
	}
}
