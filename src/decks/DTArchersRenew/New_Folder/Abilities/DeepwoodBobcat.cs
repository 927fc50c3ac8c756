/// <summary>
/// The first qualifying card cast on our own turn gives one haste. It also grants ambush until the
/// next turn start.
/// </summary>
public class DeepwoodBobcat : SpecificCard 
{
	private bool hasTriggeredThisTurn = false;


	public override void Init()
	{
		parent.cardName = "Deepwood Bobcat";

		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;

		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Claw;
		hasTriggeredThisTurn = false;
	}
	
	public override void OnCardCast(ShadowEraCard card)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		 return;
		 
		if(GameModel.CurSide() != parent.ownerSide) //must be casted on our turn
			return;
			
		// Traps qualify regardless of class or type. The Hunter test is a bitwise flag check, so a
		// card usable by several classes still counts.
		if(card.cardSubType != CardSubTypeEnum.Trap){ //every card but traps must be a hunter card and an ability
			if((card.usableBy & UsableBy.Hunter) != UsableBy.Hunter)
				return;
			if(card.cardType != CardTypeEnum.Ability)
				return;
		}
		
		if(hasTriggeredThisTurn) //effect can happen only once a turn
			return;
		hasTriggeredThisTurn = true;
		
		parent.BenefitFromHaste(1);
	}
	
	public override bool CheckHasAmbush(ShadowEraCard check)
	{
        if (check != parent) //we're only interested in our card
            return false;
            
        if (!hasTriggeredThisTurn) //deactivate ambush if ability didn't trigger or turn ended
            return false;
            
        return true;	
    }
    
    public override void OnTurnStart()
	{
		// Cleared only here, which also ends the ambush reported by CheckHasAmbush.
		hasTriggeredThisTurn = false;
	}
}
