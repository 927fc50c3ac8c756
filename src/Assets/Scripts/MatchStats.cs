/*
 * Keeps two-slot arrays indexed by side (0 or 1, any other value throws) that the played and
 * damage methods increment and the getters read back. Reset zeroes every counter and restarts the
 * clock MatchElapsedTime measures from; NextLevelXp keeps its value.
 */
using UnityEngine;

// What happened in the match, per side: GameModel and ShadowEraCard count it, StatsAnimator shows it on the end screen.
public class MatchStats
{
	int[] allies = new int[2];
	int[] abilities = new int[2];
	int[] items = new int[2];
	int[] totalDmg = new int[2];
	int[] maxDmg = new int[2];
	float startTime;

	public int TurnsCount;
	public int EarnedGold;
	public int EarnedXp;
	public int StartXp;
	/// <summary>
	/// Stays -1 until something sets it, Reset included.
	/// </summary>
	public int EndXp = -1;
	public int NextLevelXp = 1;

	public float MatchElapsedTime
	{
		get { return Time.time - startTime; }
	}

	public void Reset()
	{
		allies = new int[2];
		abilities = new int[2];
		items = new int[2];
		totalDmg = new int[2];
		maxDmg = new int[2];
		TurnsCount = 0;
		EarnedGold = 0;
		EarnedXp = 0;
		StartXp = 0;
		EndXp = -1;
		startTime = Time.time;
	}

	public void SwitchTurn()
	{
		TurnsCount++;
	}

	public void AllyPlayed(int side)
	{
		allies[side]++;
	}

	public void AbilityPlayed(int side)
	{
		abilities[side]++;
	}

	public void ItemPlayed(int side)
	{
		items[side]++;
	}

	public void DamageDealt(int side, int damage)
	{
		totalDmg[side] += damage;
		// Keeps the largest single hit: hits of 3, 5 and 2 give a total of 10 and a max of 5.
		maxDmg[side] = Mathf.Max(maxDmg[side], damage);
	}

	public int GetAllyCount(int side) { return allies[side]; }
	public int GetAbilityCount(int side) { return abilities[side]; }
	public int GetItemsCount(int side) { return items[side]; }
	public int GetTotalDmg(int side) { return totalDmg[side]; }
	public int GetMaxDmg(int side) { return maxDmg[side]; }
}
