/*
 * Turns a dying Devoted Knight into a resource for its side in two steps. OnDestroyed marks it
 * while its passive abilities can be used, then OnEnterGraveyard takes it out of the graveyard,
 * adds it as a resource, resets it and refreshes available mana. The test kills it in play and
 * expects one resource.
 */
using SharpUnit;

public class DevotedKnight : SpecificCard 
{
	/// <summary>
	/// Set only by OnDestroyed for this card and read by OnEnterGraveyard, so the destroy notice
	/// must arrive before the graveyard one.
	/// </summary>
	private bool becomeResource = false;
	
	public override void Init()
	{
		parent.cardName = "Devoted Knight";

		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Templar;

		parent.castCost = 3;
		parent.attack = 3;
		parent.maxHealth = 3;
		becomeResource = false;
		parent.attackType = AttackTypeEnum.Magic;
	}
	
	//AMBUSH! If [Devoted Knight] dies, it becomes a resource for
	//your side!
	
	public override void OnDestroyed(ShadowEraCard card)
	{
		// OnDestroyed is called for other cards as well, so every card but this one is ignored.
		if(card != parent)
			return;
		
		if(!GameModel.CheckCanUsePassiveAbilities(parent))
		return;
		
		becomeResource = true;
	}
	
	public override void OnEnterGraveyard(ShadowEraCard check)
	{
		if(check != parent)
			return;
		if(!becomeResource)
			return;
		
		if(GameModel.GraveyardContains(parent)){ //this is needed for resource generation anomalies with fluttergale
			GameModel.RemoveGraveyard (check);
			GameModel.AddResource (check);
			check.ResetCard ();
			GameModel.UpdateAvailableMana();
		}
		else {
			// The card is not in the graveyard, so the pending conversion is dropped.
			becomeResource = false;
		}
	}
	
	
	/// <summary>
	/// Cleared at both turn start and turn end so a mark never carries over into another turn.
	/// </summary>
	public override void OnTurnStart()
	{
		becomeResource = false;
	}
	
	public override void OnTurnEnd()
	{
		becomeResource = false;
	}
}
public class DevotedKnight_Test : TestCase
{
	private ShadowEraCard testCard;
	private static int CARD_NUMBER = 95;
	
	public DevotedKnight_Test()
	{
	}
	
	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(CARD_NUMBER, CardSet.Fates);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TurnToResource()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(enemyHero);
		enemyHero.curHealth = 20;
		enemyHero.attack = 4;
		
		GameModel.AddAlly(testCard);
		testCard.Damage(99);
		
		GameModel.Update(10f);
		
		Assert.AreEqual(1, GameModel.ResourcesCount());
	}
}
