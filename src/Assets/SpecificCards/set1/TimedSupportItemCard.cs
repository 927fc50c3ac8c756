/*
 * Defines a Support card played as an item. While it is in play, it gives the owner's allies
 * stealth when the game model allows stealth for them. OnCast adds it as an item and starts a
 * two-turn countdown. At each turn start the countdown drops by one, and when it reaches 0 the
 * card deals 99 damage to itself.
 */
using UnityEngine;

public class TimedSupportItemCard:SpecificCard
{
	/// <summary>
	/// The countdown is set to 2 only in OnCast. For example, 2 becomes 1 and then 0, so the second
	/// turn start after casting applies the damage.
	/// </summary>
	private int turnCountdown = 0;
	public TimedSupportItemCard()
	{
		
	}
	public override void Init ()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 3;
	}
	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}
	public override bool CheckHasStealth (ShadowEraCard check)
	{
		if(check.cardType != CardTypeEnum.Ally)return false;
		if(check.ownerSide != parent.ownerSide)return false;
		if(!GameModel.CheckCanUseStealth(check))return false;
		return true;
	}
	public override void OnTurnStart ()
	{
		turnCountdown--;
		// The check is for exactly 0, so the damage happens once as the count passes through 0.
		if(turnCountdown == 0)
		{
			parent.Damage (99);
		}
	}
	public override void OnCast ()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		
		GameModel.AddItem(parent);
		turnCountdown = 2;
		BlockInput(1f);
	}
	public override float AI_ActionScore ()
	{
		if(!CanCast())return -100f;
		if(GameModel.EnemyAlliesCount() == 0)return -100f;
		// The AI does not cast it unless the enemy has allies and outnumbers the caster's allies.
		// Even then the score is only 0.
		if(GameModel.AlliesCount() >= GameModel.EnemyAlliesCount())return -100f;
		return 0f;
	}
}
