using UnityEngine;

public class BowWeaponBonusAlly : SpecificCard
{
    // Card Number: 58
    /* Usable By: Hunter
       Card Type: Ally
       Attack: 3
       Health: 5
       Casting Cost: 5
       Abilities: Ambush. Your hero's weapon deals +1 damage when attacking an ally and when defending against an ally.
       Rarity: Rare
       Card Set: Prophecies
     */
    public BowWeaponBonusAlly()
    {
		
    }
    
    public override void Init()
	{
		this.parent.rarity = RarityEnum.Rare;
		this.parent.usableBy = UsableBy.Hunter;
		this.parent.cardType = CardTypeEnum.Ally;
		this.parent.castCost = 5;
		this.parent.attack = 3;
		this.parent.maxHealth = 5;
		this.parent.attackType = AttackTypeEnum.Bow;
		this.parent.keywords = KeywordAbilities.Ambush;
	}
	
	public override bool CanCast(){
		return this.CanCastOnlyOneAlly();
	}
	
	/// <summary>
	/// Adds +1 only when the checked card is the weapon of this ally's own hero and the combat
	/// target is an ally. Attacks on a hero get no bonus.
	/// </summary>
	public override int GetAttackDamageIncrease(ShadowEraCard check, int dmg){
		if (!GameModel.CheckCanUsePassiveAbilities(this.parent))return 0;
		if (check != GameModel.GetWeapon(GameModel.GetHero(this.parent)) )return 0;
		if (GameModel.gameData.target.cardType != CardTypeEnum.Ally)return 0;
		return 1;
	}
	
	/// <summary>
	/// This mirrors the attack case. Here the bonus applies when the attacker, not the target, is
	/// an ally.
	/// </summary>
	public override int GetDefendDamageIncrease(ShadowEraCard check, int dmg){
		if (!GameModel.CheckCanUsePassiveAbilities(this.parent))return 0;
		if (check != GameModel.GetWeapon(GameModel.GetHero(this.parent)) )return 0;
		if (GameModel.gameData.attacker.cardType != CardTypeEnum.Ally)return 0;
		return 1;
	}
    
}
