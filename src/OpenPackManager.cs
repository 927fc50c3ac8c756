/*
 * Play destroys the previous cards and builds one face-down BasicCard per pack card, five to a
 * row, then turns at once any card Merchant.openPackViewed marks as seen, so coming back shows the
 * same state. Reveal marks the card viewed, shows its face, stores its label and, for a non-common
 * card, starts the rarity notice. Update counts the notice down and OnGUI draws it above the list
 * of labels. The cards, revealed and openPackViewed lists share indices.
 */
using UnityEngine;
using System.Collections.Generic;

// The Merchant's OPEN part: the cards of a pack just bought (Merchant.openPackCards, already in
// the player's library), face down until clicked one by one or all turned by the Merchant's
// REVEAL button (RevealAll); DONE goes back to the packs. Each card's rarity is announced as it turns.
public class OpenPackManager {
	private const float NOTIFY_TIME = 2.0f;
	private GameObject gameObject;
	private List<GameObject> cards = new List<GameObject>();
	/// <summary>
	/// Parallel to cards: null until that card turns, and OnGUI skips nulls, so the list follows
	/// pack order rather than reveal order.
	/// </summary>
	private List<string> revealed = new List<string>();
	private string notificationMsg = string.Empty;
	/// <summary>
	/// Only the latest rarity is kept, so when RevealAll turns several notable cards, only the last
	/// one's notice shows.
	/// </summary>
	private float notificationCountdown;

	public OpenPackManager(GameObject _gameObject) {
		gameObject = _gameObject;
	}

	// "" for a common card, else what makes it worth a notice: Card Sleeves, Playmat, Foil, Hero, Uncommon, Rare, Epic, Legendary.
	public static string GetRarityName(int cardNumberAndSet) {
		CardNumberInfo info = ShadowEraCard.GetCardInfo(cardNumberAndSet);
		// The checks run in order, so a foil hero reports Foil, and sleeves or a playmat never
		// reach the rarity lookup.
		if (info.cardSet == CardSet.Sleeves) return "Card Sleeves";
		if (info.cardSet == CardSet.Playmat) return "Playmat";
		if ((info.cardFlag & CardFlag.Foil) == CardFlag.Foil) return "Foil";
		if (info.cardType == CardTypeEnum.Hero) return "Hero";
		RarityEnum rarity = new ShadowEraCard(cardNumberAndSet).rarity;
		return rarity == RarityEnum.Common ? string.Empty : rarity.ToString();
	}

	public void Play(bool isPlay) {
		BuyManager.DestroyCards(cards);
		revealed.Clear();
		if (!isPlay) return;

		for (int i = 0; i < Merchant.openPackCards.Count; i++) {
			GameObject card = (GameObject) GameObject.Instantiate(Resources.Load("BasicCard"));
			// Card 7 goes to column 2, row 1: x = 80 - 80 = 0, z = -70 + 60 = -10.
			card.transform.position = new Vector3(80 - (i % 5) * 40, 1, -70 + (i / 5) * 60);
			BasicCard cardScript = card.GetComponent<BasicCard>();
			cardScript.SetManager(gameObject);
			cardScript.SetCard(0);
			card.name = "Hidden card " + (i + 1);
			cards.Add(card);
			revealed.Add(null);
			if (Merchant.openPackViewed[i]) Reveal(i);
		}
		// Cleared after the loop so reopening a pack does not flash a notice for cards already
		// seen.
		notificationCountdown = 0.0f;
	}

	private void Reveal(int index) {
		Merchant.openPackViewed[index] = true;
		cards[index].GetComponent<BasicCard>().SetCard(Merchant.openPackCards[index]);

		string rarity = GetRarityName(Merchant.openPackCards[index]);
		revealed[index] = ShadowEraCard.GetCardName(Merchant.openPackCards[index]) + (rarity == string.Empty ? string.Empty : " (" + rarity + ")");
		if (rarity != string.Empty) {
			notificationMsg = rarity;
			notificationCountdown = NOTIFY_TIME;
		}
	}

	public void RevealAll() {
		for (int i = 0; i < cards.Count; i++) {
			if (!Merchant.openPackViewed[i]) Reveal(i);
		}
	}

	public void Update() {
		if (notificationCountdown > 0.0f) {
			notificationCountdown -= Time.deltaTime;
		}
	}

	public void OnGUI() {
		GameManager.GetGUISkin();
		int scale = GameManager.GetGUIScale();

		if (notificationCountdown > 0.0f) {
			TextAnchor anchor = GUI.skin.label.alignment;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(new Rect((Screen.width - 480 * scale) / 2, 50 * scale, 480 * scale, 48 * scale), notificationMsg);
			GUI.skin.label.alignment = anchor;
		}

		GUILayout.BeginArea(new Rect(Screen.width * 2 / 3, 40 * scale, Screen.width / 3, Screen.height - 90 * scale));
		GUILayout.Label("Your new cards");
		foreach (string label in revealed) {
			if (label != null) GUILayout.Label(label);
		}
		GUILayout.EndArea();
	}

	public void OnMouseUp(GameObject card) {
		int index = cards.IndexOf(card);
		// IndexOf gives -1 for an object that is not one of this pack's cards, and such clicks are
		// ignored.
		if (index >= 0 && !Merchant.openPackViewed[index]) Reveal(index);
	}

	public void OnMouseDown(GameObject card) { }
	public void OnMouseEnter(GameObject card) { }
	public void OnMouseOver(GameObject card) { }
	public void OnMouseDrag(GameObject card) { }
	public void OnSwipeLeft(float y) { }
	public void OnSwipeRight(float y) { }
}
