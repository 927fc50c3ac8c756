using UnityEngine;

public class Reactory : SpecificCard
{	
	public Reactory() {}

	public override void Init ()
	{
		parent.cardName = "Reactory";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Elemental;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.None;
		
		parent.castCost = 3;
		
		parent.attack = 4;
		parent.maxHealth = 3;
	}
	
	/// <summary>
	/// Any discard puts this card back into play as an ally, without a summon, at one less attack
	/// and health: 4/3 becomes 3/2.
	/// </summary>
	public override void AfterDiscardedFromAnywhere ()
	{
		GameModel.RemoveGraveyard (parent);
		
		parent.summonedAlready = true;
		GameModel.AddAllyWithoutSummoning (parent);
		
		parent.GainBaseAttack (-1);
		parent.GainHealth (-1);
		parent.UpdateAttack ();
		parent.UpdateHealth ();
	}
}
