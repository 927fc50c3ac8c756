/*
 * Holds mutable game state. This covers per-turn event counters and flags, the current attacker,
 * target and multi-target progress, the combat phase and the card being cast. The copy constructor
 * carries over only the per-turn fields and starts a fresh highlightedCards list, leaving the
 * combat, casting and shard fields at their defaults. EndTurn clears most of the per-turn fields.
 */
using System.Collections.Generic;

public class GameData
{
	public bool heroKilledAllyDuringCombat;
	public bool allyWasKilledThisTurn;
	public bool allyWasKilledByRavagerThisTurn;
	public bool heroAttackedThisTurn;
	public int alliesSummonedThisTurn;
	public ShadowEraCard lastAllySummonedThisTurn;
	public bool undeadAllyWasSummonedThisTurn;
	public bool shadowEnergyWasUsedThisTurn;
	public bool arcaneDamageWasDealtToEnemyThisTurn;
	public bool abilityWasSummonedThisTurn;
	public bool itemWasSummonedThisTurn;
	public int numAttachmentsSummonedThisTurn;
	public bool discardedFromMyDeckThisTurn;
	public bool discardedFromAnywhereThisTurn;
	public bool trapTriggered;

	/// <summary>
	/// Set separately for player 0 and player 1, and not carried over by the copy constructor.
	/// </summary>
	public bool shardOfPowerForPlayer0;
	public bool shardOfPowerForPlayer1;

	public ShadowEraCard attacker;
	public ShadowEraCard target;
	public bool isMultipleTargets;
	public int targetsNeeded;
	public int targetsPicked;
	public bool doingAttackAnimation;
	public bool abortCombat;
	public int attackPart;

	public bool isAbility;
	public bool isAttacking;
	public bool inCombat;
	public bool endingTurn;

	public bool attackerWasRevivedInCombat;

	public ShadowEraCard CastedCard;
	public bool castedFromButton;
	public bool usedShadowEnergy;
	public bool cancelCast;
	
	public List<ShadowEraCard> highlightedCards = new List<ShadowEraCard>();

	public GameData()
	{

	}

	/// <summary>
	/// The copy starts with its own empty highlightedCards list instead of sharing the source's.
	/// </summary>
	public GameData(GameData copy)
	{
		abilityWasSummonedThisTurn = copy.abilityWasSummonedThisTurn;
		allyWasKilledByRavagerThisTurn = copy.allyWasKilledByRavagerThisTurn;
		allyWasKilledThisTurn = copy.allyWasKilledThisTurn;
		alliesSummonedThisTurn = copy.alliesSummonedThisTurn;
		lastAllySummonedThisTurn = copy.lastAllySummonedThisTurn;
		arcaneDamageWasDealtToEnemyThisTurn = copy.arcaneDamageWasDealtToEnemyThisTurn;
		discardedFromAnywhereThisTurn = copy.discardedFromAnywhereThisTurn;
		discardedFromMyDeckThisTurn = copy.discardedFromMyDeckThisTurn;
		heroAttackedThisTurn = copy.heroAttackedThisTurn;
		heroKilledAllyDuringCombat = copy.heroKilledAllyDuringCombat;
		itemWasSummonedThisTurn = copy.itemWasSummonedThisTurn;
		numAttachmentsSummonedThisTurn = copy.numAttachmentsSummonedThisTurn;
		shadowEnergyWasUsedThisTurn = copy.shadowEnergyWasUsedThisTurn;
		trapTriggered = copy.trapTriggered;
		undeadAllyWasSummonedThisTurn = copy.undeadAllyWasSummonedThisTurn;
		highlightedCards = new List<ShadowEraCard>();
	}

	/// <summary>
	/// Resets the per-turn counters for the next turn. It leaves heroAttackedThisTurn,
	/// heroKilledAllyDuringCombat and trapTriggered, as well as the combat and cast fields, as they
	/// are.
	/// </summary>
	public void EndTurn()
	{
		discardedFromMyDeckThisTurn = false;
		discardedFromAnywhereThisTurn = false;
		allyWasKilledThisTurn = false;
		allyWasKilledByRavagerThisTurn = false;
		alliesSummonedThisTurn = 0;
		lastAllySummonedThisTurn = null;
		undeadAllyWasSummonedThisTurn = false;
		shadowEnergyWasUsedThisTurn = false;
		arcaneDamageWasDealtToEnemyThisTurn = false;
		abilityWasSummonedThisTurn = false;
		itemWasSummonedThisTurn = false;
		numAttachmentsSummonedThisTurn = 0;
	}
}
