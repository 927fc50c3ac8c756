/*
 * Valnotec artifact item, one per play, that turns into a 4/3 Valnotec ally when a friendly ally
 * dies. OnDestroyed remembers the first friendly ally destroyed while this card is still an item.
 * OnEnterGraveyard converts the card when that same ally reaches the graveyard, provided this card
 * is still among the items.
 */
using UnityEngine;

public class DreadclawTotem : SpecificCard
{		
	/// <summary>
	/// The remembered dead ally; cleared only if this card has left the items by the time that ally
	/// enters the graveyard.
	/// </summary>
	ShadowEraCard allyThatDied;

	public DreadclawTotem() {}

	public override void Init ()
	{
		parent.cardName = "Dreadclaw Totem";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Valnotec;
		
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		
		parent.castCost = 3;
	}

	public override bool CanCast ()
	{
		if(CanCastOnlyOneItem () == false)
			return false;
		
		return true;
	}
	
	public override void OnDestroyed (ShadowEraCard card)
	{
		if(parent.cardType == CardTypeEnum.Ally)
			return;
		
		if(card.ownerSide != parent.ownerSide)
			return;
		
		if(card.cardType != CardTypeEnum.Ally)
			return;
		
		if(allyThatDied == null)
			allyThatDied = card;
	}
	
	public override void OnEnterGraveyard (ShadowEraCard check)
	{
		if(check == allyThatDied)
		{
			if(GameModel.ItemsContains (parent))
			{
				parent.cardType = CardTypeEnum.Ally;
				
				parent.cardSubType = CardSubTypeEnum.Valnotec;
				
				parent.attackType = AttackTypeEnum.Claw;
				
				GameModel.RemoveItem (parent);
				
				parent.RemoveAttachCards ();

				
				parent.baseAttack = 4;
				parent.attack = 4;
				
				parent.maxHealth = 3;
				parent.baseHealth = 3;
				parent.curHealth = 3;
				
				parent.UpdateHealth ();
				
				// The card-front texture and foil are changed only when a game object exists, so
				// the stat conversion also runs for cards without one.
				if(parent.gameObject != null)
				{
					Texture newTexture = (Texture)GameManager.cardAssetBundleSF.Load ("sf115");
					
					Transform card = parent.gameObject.transform.Find ("Card Front");
					card.renderer.material.mainTexture = newTexture;
					
					Transform foil = parent.gameObject.transform.Find ("Foil");
					
					if(foil)
						foil.gameObject.SetActive (false);
					
					parent.cardFlag = CardFlag.Normal;
				}
				
				
				parent.summonedAlready = true;
				GameModel.AddAllyWithoutSummoning (parent);

				
				parent.UpdateAttack ();
				parent.MakeReadied ();
			}
			else
			{
				allyThatDied = null;
			}
		}
	}
	
	public override bool CheckHasAmbush (ShadowEraCard attacker)
	{
		if(attacker != parent)
			return false;
		
		return true;
	}
}
