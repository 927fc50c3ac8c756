/*
 * Valnotec ally, limited to one in play, that counts as a protector only while its passives are
 * usable and every ally on its side is Valnotec.
 */
using UnityEngine;

public class Griptooth : SpecificCard
{	
	public Griptooth() {}

	public override void Init ()
	{
		parent.cardName = "Griptooth";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		
		parent.castCost = 5;
		
		parent.attack = 2;
		parent.maxHealth = 6;
		parent.attackType = AttackTypeEnum.Claw;
	}
	
	public override bool CanCast ()
	{
		return CanCastOnlyOneAlly ();
	}
	
	public override bool CheckIsProtector (ShadowEraCard check)
	{
		if(GameModel.CheckCanUsePassiveAbilities (parent) == false)
			return false;
		
		if(check != parent)
			return false;
		
		// A single non-Valnotec ally on the owner's side turns protector off; the loop also visits
		// this card, which is Valnotec.
		for(int i = 0; i < GameModel.AlliesCount (check.ownerSide); i++)
		{
			if(GameModel.GetAlly (check.ownerSide, i).cardSubType != CardSubTypeEnum.Valnotec)
				return false;
		}
		
		return true;
	}
}
