/*
 * Mage ally that returns once after dying. OnDestroyed arms returnToPlay unless the card is
 * already on fire. OnEnterGraveyard then takes it out of the graveyard and adds it back as an ally
 * without summoning. OnRevived sets it on fire and gives +1 attack and +1 health, so being on fire
 * marks the second life, and a death while on fire leaves it in the graveyard. It also readies
 * itself at each turn start, and its attack type turns to Fire while it is on fire.
 */
using SharpUnit;


public class PhoenixUrigon : SpecificCard {

	public override void Init () {
        parent.cardName = "Phoenix Urigon";
        parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ally;
		parent.castCost = 4;
		parent.attack = 2;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Claw;
		returnToPlay = false;
	}

    /// <summary>
    /// Static, so it is shared by every instance; OnRevived compares it with parent so only the
    /// revived card reacts.
    /// </summary>
    static ShadowEraCard cardToReturnToPlay = null;

    bool returnToPlay;
	public override void OnDestroyed (ShadowEraCard card)
	{
		if (card != parent)
			return;
        if (GameModel.CheckCanUsePassiveAbilities(parent) == false)
            return;

        if (parent.isOnFire == true)
        {
            //this means Urigon died a second time.
            returnToPlay = false;
        }
        else
        {
            returnToPlay = true;
        }
	}
	
	public override void OnEnterGraveyard (ShadowEraCard check)
	{
		if (check != parent)
			return;

        if (returnToPlay == true)
        {
            // Revives only if the card is really in the graveyard; either way the flag is cleared
            // so one death gives at most one return.
            if (GameModel.GraveyardContains(check) == true)
            {
                //Bring it back to life.
                check.RemoveAttachCards();
                GameModel.RemoveGraveyard(check);
                GameModel.AddAllyWithoutSummoning(check);
                check.revived = true;
                check.revivedBy = parent;

                // Recorded so the later OnRevived call knows this is the card to set on fire and
                // buff.
                cardToReturnToPlay = check;

                returnToPlay = false;
            }
            else
                returnToPlay = false;
        }
	}


    void ReviveUrigon ()
	{
		parent.SetOnFire (parent);
		parent.GainBaseAttack (1);
		parent.GainHealth (1);
	}

	public override void OnRevived ()
	{
        if (cardToReturnToPlay != parent)
            return;
        cardToReturnToPlay = null;
		ReviveUrigon ();
	}

	public override bool CanUseAbility ()
	{
		return false;
	}
	
	public override void OnTurnStart ()
	{
		parent.SetExhausted (false);
	}

	public override AttackTypeEnum GetAttackTypeChange (ShadowEraCard card)
	{
		if (card == parent && card.isOnFire == true)
			return AttackTypeEnum.Fire;
		return AttackTypeEnum.None;
	}
}
