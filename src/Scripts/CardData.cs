using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Deck entries are kept in three parallel lists that share one index: cardNumbers, quantities and
/// objs. objs is filled only when isTesting is false. Count is the number of distinct entries, not
/// the total number of cards.
/// </summary>
public class CardData 
{
	public Transform parent;
	public GameObject manager;
	
	// A single deck entry is composited of this array because we do not need
	// to keep all these cards in memory for cards we dont need - and this 
	// saves memory and time for Decks
	public List<int> cardNumbers = new List<int>();
	public List<int> quantities = new List<int>();
	public List<GameObject> objs = new List<GameObject>();
	
    public int Count = 0;
	
	public bool isTesting;

	public bool isDeck = true;
	
	public void AddCard(int number, bool usable, bool updatePositions) {
		// A duplicate number raises the quantity of the existing entry instead of creating a
		// second card object.
		if (cardNumbers.Contains(number)) {
			// just increment it
			int index = cardNumbers.IndexOf(number);
			quantities[index]++;
			if (updatePositions)
				DeckBuilder.DrawNumberOfCard(objs[index], quantities[index], false);
		} else {
			// Get the index to put the card in based on sort order
			int ss = SortScore(number);
			// The new entry goes after every entry whose score is lower or equal, so cards with
			// equal scores keep the order they were added in.
			int idx = 0;
			for (int i=0; i<cardNumbers.Count; i++) {
				if (ss < SortScore(cardNumbers[i]))
					break;
				idx++;
			}
			// Add the card to the deck
			cardNumbers.Insert(idx, number);
			quantities.Insert(idx, 1);
			if (!isTesting) {
				GameObject obj = (GameObject)GameObject.Instantiate( Resources.Load("BasicCard") );
				obj.AddComponent<UIDragCard>();
				obj.GetComponent<UIDragCard>().target = obj.transform;
				obj.transform.parent = parent;
				obj.transform.localPosition = GetPositionForIndex(idx);
				BasicCard basicCard = obj.GetComponent<BasicCard>();
				obj.GetComponent<UIDragCard>().enabled = true;
				basicCard.SetCard(number);
				basicCard.SetManager(manager);
				objs.Insert(idx, obj);
				// Tint the card if not usable
				if (!usable)
					SetUsable(number, false);
			}
			Count++;
		}
		if(updatePositions)
			UpdatePositions(0.5f);
	}
	
	public void SetUsable(int number, bool usable) {
		int index = cardNumbers.IndexOf(number);
		// Numbers that are not in the list are ignored.
		if (index == -1) return;
		
		GameObject obj = objs[index];
		Color v = Color.white;
		if (!usable) {
			v = new Color(0.3137255f, 0.3137255f, 0.7058824f);
		}
		Transform t = obj.transform.Find("Card Front");
		if (t) {
			t.renderer.material.color = v;
			t = obj.transform.Find("health");
			if (t) t.renderer.material.color = v;
			t = obj.transform.Find("attack");
			if (t) t.renderer.material.color = v;
		}
	}
	
	public void RemoveCard(int number, bool updatePositions) {
		int index = cardNumbers.IndexOf(number);
		// The number must already be present; IndexOf returns -1 otherwise and quantities[-1]
		// throws.
		if (quantities[index] >= 2) {
			// just decrement it
			quantities[index]--;
			if(updatePositions)
				DeckBuilder.DrawNumberOfCard(objs[index], quantities[index], false);
		} else {
			cardNumbers.RemoveAt( index );
			quantities.RemoveAt( index );
			if (!isTesting) {
				// The object is destroyed before RemoveAt, while objs[index] still points at it.
				GameObject.Destroy(objs[index]);
				objs.RemoveAt(index);
			}
			Count--;
		}
		if(updatePositions)
			UpdatePositions(0.5f);
	}
	
	/// <summary>
	/// Card objects are destroyed before the lists are emptied, so none are left orphaned in the
	/// scene.
	/// </summary>
	public void Clear() {
		for (int i=0; i<objs.Count; i++)
			GameObject.Destroy(objs[i]);
		cardNumbers.Clear();
		quantities.Clear();
		objs.Clear();
		Count = 0;
	}
	
	public int Quantity(int cardNumber) {
		int index = cardNumbers.IndexOf(cardNumber);
		if (index >= 0) {
			return quantities[index];
		}
		return 0;
	}
	
	public int NormalizedCount(int cardNumber) {
		cardNumber = ShadowEraCard.GetNormalizedCardNumber(cardNumber);
		int q = Quantity(cardNumber);
		// The base number and its +1000 and +2000 variants are summed; for base 42 this counts 42,
		// 1042 and 2042.
		q += Quantity(cardNumber+1000);
		q += Quantity(cardNumber+2000);
		return q;
	}
	
	public List<int> GetCards() {
		List<int> cards = new List<int>();
		// Each entry is expanded by its quantity, so {5 x2, 7 x1} gives [5, 5, 7].
		for (int i=0; i<Count; i++) {
			for (int q=0; q<quantities[i]; q++) {
				cards.Add(cardNumbers[i]);
			}
		}
		return cards;
	}
	
	// The lower the sort score the more to the left the card is
	private int SortScore(int cardNumber) {
		CardNumberInfo info = ShadowEraCard.GetCardInfo(cardNumber);
		// just use cardNumber as sort score for first 200 R and C
		int ss = info.cardNumber * 10;
		// reduce if foil or alt, since its based off its base, so it'll come first
		if (info.cardFlag == CardFlag.Foil)
			ss -= 2;
		if (info.cardFlag == CardFlag.Alt)
			ss -= 1;
		// so set is basesd off set max(100), cardNumber max (1000)
		// sorted by set, cardNumber, reg, alt, foil
		
		// add a certain number if prophecies
		if (info.cardSet == CardSet.Prophecies)
			ss += 10000;
		// add a bit more if Fates
		if (info.cardSet == CardSet.Fates)
			ss += 20000;
		// Sleeves after Fates
		if (info.cardSet == CardSet.Sleeves)
			ss += 510000;
		if (info.cardSet == CardSet.Playmat)
			ss += 540000;

		// if prophecies, shift common/rare to proper cardnumber/SortScore
		if (info.cardSet == CardSet.Prophecies && 
			info.cardNumber >= 201) {
			// This replaces the Prophecies offset. Card 203 scores (3 * 10) + 2 = 32, or 31 for a
			// foil, which becomes 3200 after the x100.
			ss = ((info.cardNumber - 200) * 10) + 2;
			if (info.cardFlag == CardFlag.Foil)
				ss -= 1;
		}
		// A Prophecies foil numbered 15 scores (150 - 2 + 10000) * 100 = 1014800.
		ss *= 100;
		
		// if Fates, shift common/rare to proper cardNumber/SortScore
		if (info.cardSet == CardSet.Fates && info.cardNumber <= 10) {
			// This is assigned after the x100 and is not scaled by it. Fates card 5 scores 20205 +
			// 50 = 20255, or 20254 for a foil.
			ss = 20205 + (info.cardNumber * 10);
			
			if (info.cardFlag == CardFlag.Foil)
				ss -= 1;				
		} else if (info.cardSet == CardSet.Fates && info.cardNumber >= 201) {
			ss = 20205 + ((info.cardNumber - 200 + 30) * 10);
			if (info.cardFlag == CardFlag.Foil)
				ss -= 1;
		}
		
		return ss;
	}
	
	
	public void UpdatePositions(float time) {
        for (int i = 0; i < objs.Count; i++)
            sTween.moveTo(objs[i], time, 0.0f, GetPositionForIndex(i));
    }
	
	private Vector3 GetPositionForIndex(int i) {
		Vector3 v = new Vector3(0, 0, 0);
		if (isDeck) {
			// A deck uses one row stepping 40 to the left per card (x = -40, -80, ...). Otherwise
			// cards fill two rows in pairs: index 0 at (-40, z 17), index 1 at (-40, z 67), index
			// 2 at (-80, z 17).
			v.x = -40 - (i * 40);
			v.y = 1;
			v.z = -63;
		} else {
			v.x = -40 - ((i / 2) * 40);
			v.y = 1;
			v.z = (17 + (i % 2)*50);
		}
		return v;
	}
	
	/// Sometimes we need to change the card counts, but don't need to move cards
	public void UpdateQuantities() {
		// This relies on objs and quantities sharing indices.
		for (int i=0; i<objs.Count; i++)
        DeckBuilder.DrawNumberOfCard(objs[i], quantities[i], false);
	}
}
