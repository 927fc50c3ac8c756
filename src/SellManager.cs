using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// The Merchant's SELL part: the player's library, one card object per kind with the number of
// copies, twelve a page. A card chosen by a click (or from the list) gets the merchant's offer
// (iap.php merchant=quote) and is sold for gold with merchant=sell: the server pays and takes
// one copy from the library, and the player's data is then reloaded.
public class SellManager {
	private const int MAX_CARD_PER_PAGE = 12;

	private GameObject gameObject;
	private List<GameObject> cards = new List<GameObject>();
	private List<int> owned = new List<int>();
	private Dictionary<int, int> counts = new Dictionary<int, int>();
	private int currentPage;
	private int selected;
	private string selectedText;
	private int offer = -1;

	public SellManager(GameObject _gameObject) {
		gameObject = _gameObject;
	}

	private void DrawCards() {
		BuyManager.DestroyCards(cards);
		currentPage = BuyManager.DrawPage(cards, owned, currentPage, gameObject);
		foreach (GameObject card in cards) {
			DeckBuilder.DrawNumberOfCard(card, counts[card.GetComponent<BasicCard>().cardNumberAndSet], false);
		}
	}

	private void ShowPage(int page) {
		currentPage = page;
		DrawCards();
	}

	public void Play(bool isPlay) {
		selected = 0;
		if (!isPlay) {
			BuyManager.DestroyCards(cards);
			return;
		}
		owned.Clear();
		counts.Clear();
		foreach (int card in GameManager.GetPlayerLibrary()) {
			if (!counts.ContainsKey(card)) {
				owned.Add(card);
				counts[card] = 0;
			}
			counts[card]++;
		}
		owned.Sort();
		DrawCards();
	}

	public void OnGUI() {
		GameManager.GetGUISkin();
		int scale = GameManager.GetGUIScale();
		GUILayout.BeginArea(new Rect(Screen.width * 2 / 3, 40 * scale, Screen.width / 3, Screen.height - 90 * scale));

		if (owned.Count == 0) GUILayout.Label("Your library is empty.");
		for (int i = currentPage * MAX_CARD_PER_PAGE; i < owned.Count && i < (currentPage + 1) * MAX_CARD_PER_PAGE; i++) {
			if (GUILayout.Button(ShadowEraCard.GetCardName(owned[i]) + " x" + counts[owned[i]])) Select(owned[i]);
		}

		GUILayout.BeginHorizontal();
		if (currentPage > 0 && GUILayout.Button("<")) ShowPage(currentPage - 1);
		if ((currentPage + 1) * MAX_CARD_PER_PAGE < owned.Count && GUILayout.Button(">")) ShowPage(currentPage + 1);
		GUILayout.EndHorizontal();

		if (selected != 0) {
			GUILayout.Box(selectedText);
			if (offer < 0) {
				GUILayout.Label("The merchant is looking at your card...");
			} else if (GUILayout.Button("SELL - " + offer + " gold") && !GameManager.isServerProcessing) {
				Merchant.Instance.StartCoroutine(Sell(selected, offer));
			}
		}
		GUILayout.EndArea();
	}

	private void Select(int card) {
		selected = card;
		offer = -1;
		string rarity = OpenPackManager.GetRarityName(card);
		selectedText = ShadowEraCard.GetCardName(card) + (rarity == string.Empty ? string.Empty : "\n" + rarity) + "\nyou have " + counts[card];
		Merchant.Instance.StartCoroutine(Quote(card));
	}

	// iap.php merchant=quote, card: OK and the gold the merchant pays for one copy, else KO and the reason.
	IEnumerator Quote(int card) {
		yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("iap.php", "merchant=quote\ncard=" + card));
		string[] lines = GameManager.Instance.postMessage.Split('\n');
		if (selected != card) yield break;
		if (lines[0].StartsWith("OK") && lines.Length > 1 && int.TryParse(lines[1], out offer)) yield break;
		selected = 0;
		HeaderMenu.ShowMessageOK(lines[0].StartsWith("KO") ? lines[0].Substring(2).Trim() : "The merchant does not want this card.");
	}

	// iap.php merchant=sell, card: OK when the server paid and took one copy from the library, else KO and the reason.
	IEnumerator Sell(int card, int price) {
		return BuyManager.Deal("merchant=sell\ncard=" + card, delegate {
			HeaderMenu.ShowMessageOK("You sold " + ShadowEraCard.GetCardName(card) + " for " + price + " gold.");
			selected = 0;
			if (--counts[card] == 0) {
				owned.Remove(card);
				counts.Remove(card);
			}
			DrawCards();
		});
	}

	public void OnMouseUp(GameObject card) {
		Select(card.GetComponent<BasicCard>().cardNumberAndSet);
	}

	public void OnSwipeLeft(float y) {
		if ((currentPage + 1) * MAX_CARD_PER_PAGE < owned.Count) ShowPage(currentPage + 1);
	}

	public void OnSwipeRight(float y) {
		if (currentPage > 0) ShowPage(currentPage - 1);
	}

	public void OnMouseDown(GameObject card) { }
	public void OnMouseEnter(GameObject card) { }
	public void OnMouseOver(GameObject card) { }
	public void OnMouseDrag(GameObject card) { }
}
