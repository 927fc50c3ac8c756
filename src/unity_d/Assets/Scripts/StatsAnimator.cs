/*
 * Animates the end-of-match results screen by counting each statistic up from zero. Update waits
 * until MatchStats reports an EndXp other than -1, then starts every iTween value tween in one
 * pass and sets IsReady so they are never started twice. iTween sends each interpolated float to
 * the method named by "onupdate". Those methods round it and rewrite the public strings and bar
 * fractions, which another component reads for display. Each two-sided statistic gets two counters
 * and a bar giving side 0's share of the combined total.
 */
using UnityEngine;
using System;
using System.Collections;

public class StatsAnimator : MonoBehaviour {
	/// <summary>
	/// Duration, in seconds, that every tween started by Update runs for.
	/// </summary>
	public float AnimationTime = 2f;
	public AudioClip CounterSound;

	public string GoldEarned = "0";
	public string XpEarned = "0";
	public string CurrentXp = "0";
	/// <summary>
	/// Written by both the current-XP tween and the XP-bar tween in the same frames, so whichever
	/// callback runs last in a frame sets the value.
	/// </summary>
	public float XpBar;

	public string TurnsPlayed = "0";
	public float TurnsPlayedBar;

	public string MatchTime = "0";
	public float MatchTimeBar;

	/// <summary>
	/// Fraction of all allies played that belong to side 0; 0.5 means an even split and is the
	/// starting point of the bar tween.
	/// </summary>
	public float AllyCountBar = 0.5f;
	/// <summary>
	/// Set once all tweens are created; until EndXp is available it stays false and Update keeps
	/// polling.
	/// </summary>
	public bool IsReady = false;
	public int AllyCount1;
	public int AllyCount2;
	public string AllyCountText;
	public string AllyCountLabel;

	public float AbillityCountBar = 0.5f;
	public int AbillityCount1;
	public int AbillityCount2;
	public string AbillityCountLabel;
	public string AbillityCountText;

	public float ItemCountBar = 0.5f;
	public int ItemCount1;
	public int ItemCount2;
	public string ItemCountLabel;
	public string ItemCountText;

	public float TotalDmgBar = 0.5f;
	public int TotalDmg1;
	public int TotalDmg2;
	public string TotalDmgLabel;
	public string TotalDmgText;

	public int MaxDmg1;
	public int MaxDmg2;
	public string MaxDmgLabel;
	public string MaxDmgText;
	/// <summary>
	/// Unlike the other bars it has no initializer, so it reads 0 until the max-damage step in
	/// Update sets or tweens it.
	/// </summary>
	public float MaxDmgBar;

	void Update () {	
		// An EndXp of -1 means the match results are not ready yet.
		if(Singleton<MatchStats>.Instance.EndXp != -1 && !IsReady){
			//Gold
			Hashtable hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.EarnedGold,"time",AnimationTime,
		                             "onupdate","UpdateGold", "oncomplete","OnAnimComplete");
			iTween.ValueTo(gameObject,hash);

			//XP
			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.EarnedXp,"time",AnimationTime,
		                             "onupdate","UpdateXp");
			iTween.ValueTo(gameObject,hash);

			// Counts from the XP held at the start of the match to the XP after it, driving the
			// "current/next level" text and the bar.
			hash = iTween.Hash("from",(float)Singleton<MatchStats>.Instance.StartXp,"to",(float)Singleton<MatchStats>.Instance.EndXp,"time",AnimationTime,
			           		      "onupdate","UpdateCurrentXp");
			iTween.ValueTo(gameObject,hash);

			// Tweens the bar from empty to EndXp over the same time, overlapping the tween above.
			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.EndXp,"time",AnimationTime,
			           		      "onupdate","UpdateXpBar");
			iTween.ValueTo(gameObject,hash);

			//MatchTime
			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.MatchElapsedTime,"time",AnimationTime,
		                         "onupdate","UpdateMatchTime");
			iTween.ValueTo(gameObject,hash);

			//TurnsCount
			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.TurnsCount,"time",AnimationTime,
		                         "onupdate","UpdateTurns");
			iTween.ValueTo(gameObject,hash);



			//Ally count
			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.GetAllyCount(0),"time",AnimationTime,
			                         "onupdate","UpdateAllyCount1");
			iTween.ValueTo(gameObject,hash);

			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.GetAllyCount(1),"time",AnimationTime,
			                         "onupdate","UpdateAllyCount2");
			iTween.ValueTo(gameObject,hash);

			// A zero combined total would make the share a division by zero, so the bar is fixed
			// at 0.5 with no tween. Example: 3 and 1 allies give a tween from 0.5 to 3/4 = 0.75.
			if( ( Singleton<MatchStats>.Instance.GetAllyCount(0) + Singleton<MatchStats>.Instance.GetAllyCount(1) ) == 0){
				this.AllyCountBar = 0.5f;
			}else{
				hash = iTween.Hash("from",0.5f,"to", (float)Singleton<MatchStats>.Instance.GetAllyCount(0) / (float)( ( Singleton<MatchStats>.Instance.GetAllyCount(0) + Singleton<MatchStats>.Instance.GetAllyCount(1) ) ),"time",AnimationTime,
			                   "onupdate","UpdateAllyBar");
				iTween.ValueTo(gameObject,hash);			
			}


			//Abillity count
			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.GetAbilityCount(0),"time",AnimationTime,
			                         "onupdate","UpdateAbillityCount1");
			iTween.ValueTo(gameObject,hash);

			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.GetAbilityCount(1),"time",AnimationTime,
			                         "onupdate","UpdateAbillityCount2");
			iTween.ValueTo(gameObject,hash);

			if( ( Singleton<MatchStats>.Instance.GetAbilityCount(0) + Singleton<MatchStats>.Instance.GetAbilityCount(1) ) == 0){				
				this.AbillityCountBar = 0.5f;
			}else{
				hash = iTween.Hash("from",0.5f,"to", (float)Singleton<MatchStats>.Instance.GetAbilityCount(0) / (float)( ( Singleton<MatchStats>.Instance.GetAbilityCount(0) + Singleton<MatchStats>.Instance.GetAbilityCount(1) ) ),"time",AnimationTime,
				                         "onupdate","UpdateAbillityBar");
				iTween.ValueTo(gameObject,hash);
			}

			//Item count
			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.GetItemsCount(0),"time",AnimationTime,
			                         "onupdate","UpdateItemCount1");
			iTween.ValueTo(gameObject,hash);

			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.GetItemsCount(1),"time",AnimationTime,
			                         "onupdate","UpdateItemCount2");
			iTween.ValueTo(gameObject,hash);

			if( ( Singleton<MatchStats>.Instance.GetItemsCount(0) + Singleton<MatchStats>.Instance.GetItemsCount(1) ) == 0){
				this.ItemCountBar = 0.5f;
			}else{
				hash = iTween.Hash("from",0.5f,"to", (float)Singleton<MatchStats>.Instance.GetItemsCount(0) / (float)( ( Singleton<MatchStats>.Instance.GetItemsCount(0) + Singleton<MatchStats>.Instance.GetItemsCount(1) ) ),"time",AnimationTime,
			                   "onupdate","UpdateItemBar");
				iTween.ValueTo(gameObject,hash);				
			}

			//Total damage
			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.GetTotalDmg(0),"time",AnimationTime,
			                         "onupdate","UpdateTotalDmg1");
			iTween.ValueTo(gameObject,hash);

			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.GetTotalDmg(1),"time",AnimationTime,
			                         "onupdate","UpdateTotalDmg2");
			iTween.ValueTo(gameObject,hash);

			if( ( Singleton<MatchStats>.Instance.GetTotalDmg(0) + Singleton<MatchStats>.Instance.GetTotalDmg(1) ) == 0){
				this.TotalDmgBar = 0.5f;
			}else{
				hash = iTween.Hash("from",0.5f,"to", (float)Singleton<MatchStats>.Instance.GetTotalDmg(0) / (float)( ( Singleton<MatchStats>.Instance.GetTotalDmg(0) + Singleton<MatchStats>.Instance.GetTotalDmg(1) ) ),"time",AnimationTime,
				                         "onupdate","UpdateTotalDmgBar");
				iTween.ValueTo(gameObject,hash);
			}

			//Max damage
			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.GetMaxDmg(0),"time",AnimationTime,
			                         "onupdate","UpdateMaxDmg1");
			iTween.ValueTo(gameObject,hash);
						
			hash = iTween.Hash("from",0f,"to",(float)Singleton<MatchStats>.Instance.GetMaxDmg(1),"time",AnimationTime,
			                         "onupdate","UpdateMaxDmg2");
			iTween.ValueTo(gameObject,hash);

			if( ( Singleton<MatchStats>.Instance.GetMaxDmg(0) + Singleton<MatchStats>.Instance.GetMaxDmg(1) ) == 0){
				this.MaxDmgBar = 0.5f;
			}else{
				hash = iTween.Hash("from",0.5f,"to", (float)Singleton<MatchStats>.Instance.GetMaxDmg(0) / (float)( ( Singleton<MatchStats>.Instance.GetMaxDmg(0) + Singleton<MatchStats>.Instance.GetMaxDmg(1) ) ),"time",AnimationTime,
			                   "onupdate","UpdateMaxDmgBar");
				iTween.ValueTo(gameObject,hash);			
			}

			// Guards the whole block so later frames do not start a second set of tweens.
			IsReady = true;
		}
	}

	/// <summary>
	/// The counter callbacks round the interpolated value so the numbers tick in whole steps; 2.6
	/// shows as 3. Each one rebuilds the shared text from both sides' current counts.
	/// </summary>
	public void UpdateMaxDmg1(float val){
		this.MaxDmg1 =  Mathf.RoundToInt (val);
		UpdateMaxDmgText ();
	}

	public void UpdateMaxDmg2(float val){
		this.MaxDmg2 =  Mathf.RoundToInt (val);
		UpdateMaxDmgText ();
	}

	public void UpdateMaxDmgText(){
		this.MaxDmgLabel = "Max Damage";
		// Shows the two sides side by side, for example "7 / 4".
		this.MaxDmgText = this.MaxDmg1 + " / " + this.MaxDmg2;
	}

	public void UpdateMaxDmgBar(float val){
		this.MaxDmgBar = val;
	}

	public void UpdateTotalDmg1(float val){
		this.TotalDmg1 =  Mathf.RoundToInt (val);
		UpdateTotalDmgText ();
	}

	public void UpdateTotalDmg2(float val){
		this.TotalDmg2 =  Mathf.RoundToInt (val);
		UpdateTotalDmgText ();
	}

	public void UpdateTotalDmgText(){
		// The label carries the combined total: 120 and 80 give "200 Total Damage".
		this.TotalDmgLabel = (this.TotalDmg1 + this.TotalDmg2) + " Total Damage";
		this.TotalDmgText = this.TotalDmg1 + " / " + this.TotalDmg2;
	}

	public void UpdateTotalDmgBar(float val){
		this.TotalDmgBar = val;
	}



	public void UpdateItemCount1(float val){
		this.ItemCount1 =  Mathf.RoundToInt (val);
		UpdateItemText ();
	}

	public void UpdateItemCount2(float val){
		this.ItemCount2 =  Mathf.RoundToInt (val);
		UpdateItemText ();
	}

	public void UpdateItemText(){
		this.ItemCountLabel = (this.ItemCount1 + this.ItemCount2) + " Items Played";
		this.ItemCountText = this.ItemCount1 + " / " + this.ItemCount2;
	}

	public void UpdateItemBar(float val){
		this.ItemCountBar = val;
	}



	public void UpdateAllyCount1(float val){
		this.AllyCount1 =  Mathf.RoundToInt (val);
		UpdateAllyText ();
	}

	public void UpdateAllyCount2(float val){
		this.AllyCount2 =  Mathf.RoundToInt (val);
		UpdateAllyText ();
	}

	public void UpdateAllyText(){
		this.AllyCountLabel = (this.AllyCount1 + this.AllyCount2) + " Allies Played";
		this.AllyCountText = this.AllyCount1 + " / " + this.AllyCount2;
	}

	public void UpdateAllyBar(float val){
		this.AllyCountBar = val;
	}

	public void UpdateAbillityCount1(float val){
		this.AbillityCount1 =  Mathf.RoundToInt (val);
		UpdateAbillityText ();
	}

	public void UpdateAbillityCount2(float val){
		this.AbillityCount2 =  Mathf.RoundToInt (val);
		UpdateAbillityText ();
	}

	public void UpdateAbillityText(){
		this.AbillityCountLabel = (this.AbillityCount1 + this.AbillityCount2) + " Abilities Played";
		this.AbillityCountText = this.AbillityCount1 + " / " + this.AbillityCount2;
	}

	public void UpdateAbillityBar(float val){
		this.AbillityCountBar = val;
	}

	public void UpdateMatchTime(float val){
		// Rounded seconds become a TimeSpan string, so 125 seconds reads "00:02:05". The bar is
		// the fraction of the final elapsed time counted so far and reaches 1 as the tween ends.
		this.MatchTime = TimeSpan.FromSeconds( Mathf.RoundToInt(val) ).ToString ();
		this.MatchTimeBar = val / Singleton<MatchStats>.Instance.MatchElapsedTime;
	}

	public void UpdateTurns(float val){
		this.TurnsPlayed = Mathf.RoundToInt(val).ToString();
		// The bar reaches 1 when val reaches the final turn count.
		this.TurnsPlayedBar = val / Singleton<MatchStats>.Instance.TurnsCount;
	}

	public void UpdateGold(float val){
		// For example, 25 gold reads "+ 25".
		this.GoldEarned = "+ " + Mathf.RoundToInt(val).ToString();
	}

	public void UpdateXp(float val){
		this.XpEarned = "+ " + Mathf.RoundToInt(val).ToString() + " xp";
	}

	public void UpdateCurrentXp(float val){
		// With val 140.4 and NextLevelXp 200, the text reads "140/200" and the bar 0.702.
		this.CurrentXp = Mathf.RoundToInt (val).ToString() + "/" + Singleton<MatchStats>.Instance.NextLevelXp.ToString();
		this.XpBar = val/Singleton<MatchStats>.Instance.NextLevelXp;
	}

	public void UpdateXpBar(float val){
		this.XpBar = val/Singleton<MatchStats>.Instance.NextLevelXp;
	}

	/// <summary>
	/// Receives the gold tween's oncomplete message; its body is empty, so completion changes
	/// nothing.
	/// </summary>
	public void OnAnimComplete(){

	}
}
