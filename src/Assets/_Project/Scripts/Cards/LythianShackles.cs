/*
 * Defines a warrior attachment with no cast cost that can only be cast while the hero is not
 * exhausted, and that exhausts the hero when cast. Attached to an enemy ally, it stops that ally
 * from attacking and using abilities unless the ally is immune to enemy attachments. At the end of
 * any turn that is not its owner's, it deals 99 damage to itself.
 */
using System.Collections.Generic;

public class LythianShackles : SpecificCard
{
	public LythianShackles()
	{
	}
	public override void Init()
	{
		parent.cardName = "Lythian Shackles";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		
		parent.castCost = 0;
	}
	
	public override bool CanCast()
	{
		if(GameModel.GetHero(parent.ownerSide).isExhausted)
		{
			return false;
		}
		return GetTargets().Count > 0;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_EnemyAllies_ForAttachment();
	}

	public override int NumberOfTargets()
	{
		return 1;
	}
	
	public override void StartTargeting()
	{
		targets.Clear();
		MoveToCastPosition();
		MoveCameraToEnemy();
	}
	
	public override void OnCast()
	{
		GameModel.GetHero(parent.ownerSide).SetExhausted(true);
		targets[0].AttachCard(parent);
		// attachedTo is set here as well, because CanAttack and CheckCanUseAbilities compare
		// against it.
		parent.attachedTo = targets[0];
	}
	
	public override bool CanAttack(ShadowEraCard card)
	{
		if(card != parent.attachedTo)
		{
			return true;
		}
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
		{
			return true;
		}
		return false;
	}
	
	public override bool CheckCanUseAbilities(ShadowEraCard card)
	{
		if(card != parent.attachedTo)
		{
			return true;
		}
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
		{
			return true;
		}
		return false;
	}
	
	public override void OnTurnEnd()
	{
		if(GameModel.CurSide() == parent.ownerSide)
		{
			return;
		}
		parent.Damage(99, 0.0f, (ShadowEraCard)null);
	}
}
