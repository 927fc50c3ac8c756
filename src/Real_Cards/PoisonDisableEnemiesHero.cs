/*
 * Defines a hero whose untargeted ability poisons every enemy ally that is not immune to shadow
 * abilities and disables each one for 1, with the hero as the poison's source.
 */
using UnityEngine;
//Skervox
public class PoisonDisableEnemiesHero : SpecificCard
{
	public PoisonDisableEnemiesHero() { }
	
	public override void Init()
	{
		parent.cardName = "Skervox";

		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow | UsableBy.Tracker;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 28;
		parent.usesShadowEnergy = true;
	}
	
	public override int AbilityCost()
	{
		return 4;
	}

	public override bool CanUseAbility()
	{
		return true;
	}
	
	public override void OnUseAbility()
	{
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			
			// Immune allies are skipped entirely; every other ally gets both effects.
			if(!card.cardScript.IsImmuneToShadowAbilities()) {
				card.Poison(parent);
				card.Disable(1);
			}
		}
	}
}
