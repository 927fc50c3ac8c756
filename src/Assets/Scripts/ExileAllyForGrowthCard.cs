/*
 * Shadow ally with a paid ability: for 2 it exiles one ally card from either player's graveyard
 * and grows by 1 attack and 1 health. GetAbilityTargets gathers the candidates, CanUseAbility
 * needs at least one, and OnUseAbility acts on targets[0].
 */
using System.Collections.Generic;

public class ExileAllyForGrowthCard : SpecificCard
{

	public override void Init()
	{
		parent.rarity 	= RarityEnum.Rare;
		parent.usableBy	= UsableBy.Shadow;
		parent.cardType	= CardTypeEnum.Ally;
		parent.cardSubType	= CardSubTypeEnum.Undead;
		parent.attackType	= AttackTypeEnum.Electric;
		parent.castCost	= 3;
		parent.attack	 	= 3;
		parent.maxHealth	= 4;
	}

	public override int AbilityCost()
	{
		return 2;
	}

	public override bool CanUseAbility()
	{
		return GetAbilityTargets().Count > 0;
	}

	public override List<ShadowEraCard> GetAbilityTargets()
	{
		// Own graveyard first, then the enemy's; only Ally cards are listed.
		List<ShadowEraCard> list = new List<ShadowEraCard>();
		for (int i=0; i<GameModel.GraveyardCount(); i++) {
			ShadowEraCard card = GameModel.GetGraveyard(i);
			if (card.cardType == CardTypeEnum.Ally) {
				list.Add(card);
			}
		}
		for (int i=0; i<GameModel.EnemyGraveyardCount(); i++) {
			ShadowEraCard card = GameModel.GetEnemyGraveyard(i);
			if (card.cardType == CardTypeEnum.Ally) {
				list.Add(card);
			}
		}
		return list;
	}

	public override int NumberOfAbilityTargets()
	{
		return 1;
	}

	public override void OnUseAbility()
	{
		// Closes the graveyard list that was shown for picking before the picked card leaves the
		// game.
		GraveyardListDisplay.CloseGraveyard();
		GameModel.RemoveFromTheGame(targets[0]);
		// From the Init stats of 3 attack and 4 health, one use gives 4 and 5.
		parent.GainBaseAttack(1);
		parent.GainHealth(1);
	}

}
