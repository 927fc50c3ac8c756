/*
 * Homunculus ally that, when cast, may remove one targetable graveyard card from the game to gain
 * 2 base attack and 2 health. NumberOfTargets asks for a target only when more than five graveyard
 * cards can be targeted. For example, six targetable cards give 1 target, while five give 0 and
 * the card is cast without one.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gravemonger : SpecificCard {

	public Gravemonger ()
	{}

	public override void Init ()
	{
		parent.cardName = "Gravemonger";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		
		parent.castCost = 4;
		parent.attack = 4;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Ice;
	}

	public override bool CanCast ()
	{
		return true;
	}

	public override int NumberOfTargets ()
	{
		if (GetTargets().Count > 5)
		{
			return 1;
		}

		return 0;
	}

	public override List <ShadowEraCard> GetTargets ()
	{
		List <ShadowEraCard> t = new List <ShadowEraCard>();

		for (int i=0; i<GameModel.GraveyardCount(); i++)
		{
			ShadowEraCard c = GameModel.GetGraveyard(i);

			if (c.CanBeTargetedBy(parent))
			{
				t.Add(c);
			}
		}

		return t;
	}

	public override void StartTargeting ()
	{
		MoveToCastPosition();
		MoveCameraToAll();
	}

	public override void OnCast ()
	{
		if (targets.Count > 0)
		{
			GraveyardListDisplay.CloseGraveyard();
			GameModel.RemoveFromTheGame(targets[0]);
			parent.GainBaseAttack(2);
			parent.GainHealth(2);
		}

		// The card joins the allies whether or not a graveyard card was removed.
		GameModel.AddAlly(parent);

		targets.Clear();
	}
}
