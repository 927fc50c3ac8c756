/*
 * Converts between a card's separate number, set and flag and one packed integer, and classifies
 * the card from it. Each filling constructor ends with Setup, which builds the packed value if it
 * is still zero and then sets cardType from fixed ranges of that value.
 */
using UnityEngine;

public class CardNumberInfo
{
	public int cardNumber;
	public CardSet cardSet;
	public CardFlag cardFlag;
	public CardTypeEnum cardType;
	public CardSubTypeEnum cardSubType;
	/// <summary>
	/// Packed form: a set offset plus a flag offset plus the card number.
	/// </summary>
	public int cardNumberAndSet;

	public CardNumberInfo()
	{
	
	}

	public CardNumberInfo( int aCardNumber, CardSet aCardSet)
	{
		cardNumber = aCardNumber;
		cardSet = aCardSet;
		Setup ();
	}

	public CardNumberInfo( int aCardNumberAndSet)
	{
		cardNumberAndSet = aCardNumberAndSet;
		// Set offsets are tested from largest down; for example, 21005 skips 540000 and 510000,
		// matches 20000 and leaves 1005.
		if ( aCardNumberAndSet >= 540000)
		{	
			cardNumber = aCardNumberAndSet - 540000;
			cardSet = CardSet.Playmat;
		}
		else if ( aCardNumberAndSet >= 510000)
		{	
			cardNumber = aCardNumberAndSet - 510000;
			cardSet = CardSet.Sleeves;
		}
		else if ( aCardNumberAndSet >= 20000)
		{
			cardNumber = aCardNumberAndSet - 20000;
			cardSet = CardSet.Fates;
		}
		else if ( aCardNumberAndSet >= 10000)
		{
			cardNumber = aCardNumberAndSet - 10000;
			cardSet = CardSet.Prophecies;
		}
		
		cardFlag = CardFlag.Normal;
		// Flag offsets come off next, so 1005 becomes number 5 with Foil.
		if ( cardNumber >= 2000)
		{
			cardNumber -= 2000;
			cardFlag = CardFlag.Alt;
		}
		else if ( cardNumber >= 1000)
		{
			cardNumber -= 1000;
			cardFlag = CardFlag.Foil;
		}
		
		Setup ();
	}

	public CardNumberInfo( ShadowEraCard card)
	{
		cardNumber = card.cardNumber;
		cardSet = card.cardSet;
		cardFlag = card.cardFlag;
		cardType = card.cardType;
		cardSubType = card.cardSubType;
		Setup ();
	}


	void Setup()
	{
		// Only set offsets are added here, and a value decoded by the int constructor is kept
		// unchanged.
		if ( cardNumberAndSet == 0)
		{
			cardNumberAndSet = cardNumber;
			if ( cardSet == CardSet.Prophecies)
				cardNumberAndSet += 10000;
			else if ( cardSet == CardSet.Fates)
				cardNumberAndSet += 20000;
			else if ( cardSet == CardSet.Sleeves)
				cardNumberAndSet += 510000;
			else if ( cardSet == CardSet.Playmat)
				cardNumberAndSet += 540000;
		}

		// Hero for the listed packed ranges and Ability for anything else, which replaces any type
		// copied from a card.
		if ( cardNumberAndSet <= 20 || (cardNumberAndSet >= 1000 && cardNumberAndSet <= 1020) || (cardNumberAndSet >= 10201 && cardNumberAndSet <= 10220) || (cardNumberAndSet >= 11201 && cardNumberAndSet <= 11220) || (cardNumberAndSet >= 20001 && cardNumberAndSet <= 20010) || (cardNumberAndSet >= 21001 && cardNumberAndSet <= 21010) || (cardNumberAndSet >= 20201 && cardNumberAndSet <= 20202) || (cardNumberAndSet >= 21201 && cardNumberAndSet <= 21202))
			cardType = CardTypeEnum.Hero;
		else
			cardType = CardTypeEnum.Ability;
	}
}
