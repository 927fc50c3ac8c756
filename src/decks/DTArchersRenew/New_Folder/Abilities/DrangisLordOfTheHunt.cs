/*
 * Drangis gives +1 attack and +1 health to each ally on its side whose usableBy equals Hunter, and
 * reports ambush whenever the current attacker is such an ally. Both effects stop while its
 * passive abilities can't be used, and casting is gated by CanCastOnlyOneAlly.
 */
using SharpUnit;

public class DrangisLordOfTheHunt : SpecificCard 
{

	public override void Init()
	{
		parent.cardName = "Drangis, Lord of the Hunt";

		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Hunter;
		parent.cardType = CardTypeEnum.Ally;

		parent.castCost = 6;
		parent.attack = 3;
		parent.maxHealth = 7;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
	
	public override int GetAttackValueChange(ShadowEraCard card)
	{
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
			return 0;
		if(card.ownerSide != parent.ownerSide)
			return 0;
		// This is an equality test, not a flag test, so a card usable by Hunter together with
		// another class gets no bonus.
		if(card.usableBy != UsableBy.Hunter)
			return 0;
		if(card.cardType != CardTypeEnum.Ally)
			return 0;
		
		return 1;
	}
	
	public override int GetHealthValueChange(ShadowEraCard card)
	{
		// Reuses the attack rules for health; Drangis is itself a Hunter ally on its side, so its
		// 3/7 shows as 4/8.
		return GetAttackValueChange(card);
	}


    public override bool CheckHasAmbush(ShadowEraCard attacker)
    {
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
			return false;
		// The attacker argument is not read; these checks use GameModel.gameData.attacker.
		if(GameModel.gameData.attacker.cardType != CardTypeEnum.Ally)
			return false;
		if(GameModel.gameData.attacker.ownerSide != parent.ownerSide)
			return false;
		if(GameModel.gameData.attacker.usableBy != UsableBy.Hunter)
			return false;
			
			
        return true;
    }
}
public class DrangisLordOfTheHunt_Test : TestCase
{
	private ShadowEraCard testCard;

	public DrangisLordOfTheHunt_Test() //This empty constructor prevents earlier versions of MonoDevelop from complaining that a construcor is missing
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(90, CardSet.Fates);
		GameModel.AddHand(testCard);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestAbility()
	{
	}
}
