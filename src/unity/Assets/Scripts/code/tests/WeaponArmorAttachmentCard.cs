/*
 * Defines a common Human attachment ability costing 3 that attaches to an enemy weapon or armor.
 * On a weapon it lowers attack by 1 through GetAttackValueChange. On armor it lowers defense by 1
 * and refreshes the shown number. Either way the carrier loses 1 extra durability. Detatch undoes
 * the attack or defense change and destroys the card unless dontKill is set.
 */
using UnityEngine;
using System.Collections.Generic;


public class WeaponArmorAttachmentCard : SpecificCard
{
    public WeaponArmorAttachmentCard() { }

	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;				
	}

	public override int NumberOfTargets()
		{ return 1; }

	public override List<ShadowEraCard> GetTargets()
	{
		List<ShadowEraCard> targetCards = new List<ShadowEraCard>();
		for( int i=0; i < GameModel.EnemyItemsCount(); ++i )
		{
			ShadowEraCard c = GameModel.GetEnemyItem(i);
			// A weapon or armor that this card can target qualifies only if none of its
			// attachments is numbered 139 in set 0.
			if( c.CanBeTargetedBy(parent) )
		    if( c.cardSubType == CardSubTypeEnum.Weapon
			 || c.cardSubType == CardSubTypeEnum.Armor )
		    {
					bool hasWeakOrReject = false;
					for( int ai=0; ai < c.attachedCards.Count; ++ai )
					{
						if( c.attachedCards[ai].cardNumber == 139
					 	 && c.attachedCards[ai].cardSet == 0 )
							hasWeakOrReject = true;
						}

					if( !hasWeakOrReject )
						targetCards.Add( c );
		    }
		}
		return targetCards;
	}

	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}

		public override void OnCast()
		{ 
		// attachedTo is set before the weapon branch recomputes attack, since GetAttackValueChange
		// and GetExtraDurabilityLoss both compare against it.
		targets[0].AttachCard(parent);
		parent.attachedTo = targets[0];
		if( targets[0].cardSubType == CardSubTypeEnum.Weapon )
		{
		targets[0].UpdateAttack();
		}
		else
		{
		// Armor loses a point of defense directly, e.g. 3 becomes 2 as se139_Test expects. When
		// the card has a game object with a health child, the texture for the new value is loaded
		// from cards/numbers/.
		targets[0].defense--;

		if ( targets[0].gameObject != null )
		{
			Transform health_tran = targets[0].gameObject.transform.Find("health");
		  if (health_tran)
		  {
		      health_tran.gameObject.SetActive(true);
		      string fileName = "cards/numbers/" + (targets[0].defense);
		      Texture t = Resources.Load(fileName) as Texture;
		      health_tran.renderer.material.mainTexture = t;
		  }
  	}

		}
		}

		public override int GetAttackValueChange(ShadowEraCard card)
		{
			// Only the carrier gets -1 attack, and only when it is a weapon; armor is handled
			// through defense instead.
			if( card != parent.attachedTo )
				return 0;
			if( card.cardSubType != CardSubTypeEnum.Weapon )
				return 0;

			return -1;
		}

					public override int GetExtraDurabilityLoss(ShadowEraCard card)
					{
						// The carrier loses one extra durability whether it is a weapon or armor;
						// in se139_Test one attack takes 5 to 3 and 3 to 1.
						if( card != parent.attachedTo )
							return 0;
						return 1;
					}

		public override void Detatch(bool dontKill, bool parentLeftPlay)
		{
			// The game object is unparented first, and then the card leaves the carrier's
			// attachedCards.
			if( parent.gameObject )
		  parent.gameObject.transform.parent = null;

			ShadowEraCard attachedTo = parent.attachedTo;
			attachedTo.attachedCards.Remove(parent);
			if( attachedTo.cardSubType == CardSubTypeEnum.Weapon )
			{
				attachedTo.UpdateAttack();
			}
			else if( attachedTo.cardSubType == CardSubTypeEnum.Armor )
			{
				// Gives back the defense point taken in OnCast.
				attachedTo.defense++;
			if ( attachedTo.gameObject != null )
			{
				Transform health_tran = attachedTo.gameObject.transform.Find("weaponDurability");
				if (health_tran)
				{
				    health_tran.gameObject.SetActive(true);
				    string fileName = "cards/attack/" + (attachedTo.defense);
				    Texture t = Resources.Load(fileName) as Texture;
				    health_tran.renderer.material.mainTexture = t;
				}
			}

			}
			// When dontKill is set, the card stays alive after it is detached.
			if( !dontKill )
				parent.DestroyCard();
		}


		/// <summary>
		/// Needs at least one target, which CanCast already requires.
		/// </summary>
		public override ShadowEraCard AI_PickBestTarget() 
		{ 
			// no prioritization
			return GetTargets()[0];
		}


}
