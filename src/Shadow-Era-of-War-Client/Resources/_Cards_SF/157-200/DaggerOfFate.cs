/// <summary>
/// A weapon with a free ability that can be used only in a turn in which a card was discarded. The
/// ability raises the weapon's own attack by 2 until that turn ends or the next turn starts.
/// </summary>
public class DaggerOfFate : SpecificCard
{
	/// <summary>
	/// The ability sets this flag; it is cleared at both turn end and turn start, so the bonus
	/// never carries into another turn.
	/// </summary>
	bool abilityActive = false;

	public override void Init()
	{
		parent.cardName = "Dagger of Fate";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Fate | UsableBy.Homunculus;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 3;
		parent.attack = 1;
		parent.durability = 3;
		parent.usesShadowEnergy = true;
	}

	public override int AbilityCost()
	{
		return 0;
	}

	public override int NumberOfAbilityTargets()
	{
		return 0;
	}

	public override bool CanUseAbility()
	{
		if (GameModel.gameData.discardedFromAnywhereThisTurn)
		{
			return true;
		}

		return false;
	}

	public override void OnUseAbility()
	{
		abilityActive = true;
		// Recomputes attack, so the +2 from GetAttackValueChange shows at once.
		parent.UpdateAttack();
	}

	public override void OnTurnEnd()
	{
		abilityActive = false;
	}

	public override void OnTurnStart()
	{
		abilityActive = false;
	}

	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if (card != parent)
		{
			return 0;
		}

		if (abilityActive)
		{
			return 2;
		}

		return 0;
	}
}
