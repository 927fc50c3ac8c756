/*
 * An ally that makes its owner draw two cards when it is itself destroyed, as long as its passive
 * abilities are still usable then.
 */
using UnityEngine;

public class DrawOnDeathCard : SpecificCard {
	
	public DrawOnDeathCard ()
	{
		
	}
	
	public override void Init()
	{
        parent.rarity = RarityEnum.Rare;
        parent.usableBy = UsableBy.Human;
        parent.cardType = CardTypeEnum.Ally;
        parent.castCost = 4;
        parent.attack = 2;
        parent.maxHealth = 2;
	}
	
	public override void OnDestroyed(ShadowEraCard card)
	{
		if (card != parent)
		{
			return;
		}
		if (!GameModel.CheckCanUsePassiveAbilities(parent))
		{
			return;
		}
        // The two draws are separate GameModel.Draw calls, so each one is resolved on its own.
        GameModel.Draw(parent.ownerSide);
        GameModel.Draw(parent.ownerSide);
	}
}
