/*
 * Mage ability that costs one shadow energy on top of its cast cost and turns a target enemy ally
 * into a plain artifact item. It changes the card's type, strips attachments and negative effects,
 * and moves the card from allies to items with a base SpecificCard script. It then sends itself to
 * the graveyard.
 */
using System.Collections.Generic;
using SharpUnit;


public class TransmogrificationCurse : SpecificCard
{
	public override void Init ()
	{
        parent.cardName = "Transmogrification Curse";
        parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}

	public override bool CanCast ()
	{
        // Needs at least 1 shadow energy on the caster's hero, which OnCast then spends.
        return (GetTargets().Count > 0 && GameModel.GetHero(parent.ownerSide).shadowEnergy > 0);
	}

	public override void StartTargeting ()
	{
        targets.Clear();
        MoveToCastPosition();
        MoveCameraToEnemy();
    }

	public override int NumberOfTargets ()
	{
		return 1;
    }

    public override List<ShadowEraCard> GetTargets()
    {
        List<ShadowEraCard> ret = GetTargets_EnemyAllies();

        // Drops any enemy ally for which an enemy item already has the same card number and set.
        // The i-- after RemoveAt keeps the next entry from being skipped.
        for (int i = 0; i < ret.Count; i++)
        {
            ShadowEraCard target = ret[i];
            for (int j = 0; j < GameModel.EnemyItemsCount(); j++)
            {
                if (GameModel.GetEnemyItem(j).IsCardNumber(target.cardNumber, target.cardSet) == true)
                {
                    ret.RemoveAt(i);
                    i--;
                    break;
                }
            }
        }

        return ret;
    }

	public override void OnCast ()
	{
        GameModel.GetHero(parent.ownerSide).SetShadowEnergy(GameModel.GetHero(parent.ownerSide).shadowEnergy - 1);

        targets[0].cardType = CardTypeEnum.Item;
		targets[0].cardSubType = CardSubTypeEnum.Artifact;
		targets[0].RemoveAttachCards ();
		targets[0].RemoveNegativeEffects ();
		GameModel.RemoveAlly (targets[0]);
		// Replacing cardScript with a base SpecificCard removes the ally's own card rules from the
		// item.
		targets[0].cardScript = new SpecificCard();
		targets[0].summonedAlready = true;

		GameModel.AddItem (targets[0]);

        UpdateHand();
        MoveCastCardToGraveyard();
	}
}
