using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

// The Merchant's BUY part: single cards from the merchant's inventory (iap.php merchant=list),
// twelve a page, narrowed by card type in the filters pop-up. A card is chosen by a click (or from
// the list) and bought for gold with iap.php merchant=buy: the server takes the price and adds the
// card to the library, and the player's data is then reloaded.
public class BuyManager {
	private const int MAX_CARD_PER_PAGE = 12;

	public bool _showFiltersPopUp;
	private GameObject gameObject;
	private List<GameObject> cards = new List<GameObject>();
	private List<int> inventory = new List<int>();
	private List<int> filtered = new List<int>();
	private Dictionary<int, int> prices = new Dictionary<int, int>();
	private TypeSearch filter = TypeSearch.all;
	private int currentPage;
	private int selected;
	private string selectedText;
	private bool playing;

	public BuyManager(GameObject _gameObject) {
		gameObject = _gameObject;
		Merchant.Instance.StartCoroutine(GetInventory());
	}

	// iap.php merchant=list: OK, then one card a line, "card;;;price" (price in gold).
	IEnumerator GetInventory() {
		yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("iap.php", "merchant=list"));
		string[] lines = GameManager.Instance.postMessage.Split('\n');
		inventory.Clear();
		prices.Clear();
		for (int i = 1; i < lines.Length && lines[0].StartsWith("OK"); i++) {
			string[] fields = lines[i].Split(new string[] { ";;;" }, StringSplitOptions.None);
			int card, price;
			if (fields.Length >= 2 && int.TryParse(fields[0], out card) && int.TryParse(fields[1], out price) && !prices.ContainsKey(card)) {
				inventory.Add(card);
				prices[card] = price;
			}
		}
		Debug.Log("Merchant inventory: " + inventory.Count + " cards");
		if (playing) DrawCards();
	}

	private void DrawCards() {
		DestroyCards(cards);
		filtered.Clear();
		foreach (int card in inventory) {
			CardNumberInfo info = ShadowEraCard.GetCardInfo(card);
			if (ShadowEraCard.filterCards(info.cardNumber, info.cardSet, filter)) filtered.Add(card);
		}
		currentPage = DrawPage(cards, filtered, currentPage, gameObject);
	}

	// Shows the page (kept within the list) of the list's cards, perPage of them in rows of columns,
	// managed by manager; the SellManager's and the auction house's pages too. Returns the page shown.
	public static int DrawPage(List<GameObject> cards, List<int> list, int page, GameObject manager, int perPage = MAX_CARD_PER_PAGE, int columns = 4) {
		page = Mathf.Clamp(page, 0, Mathf.Max(0, (list.Count - 1) / perPage));

		for (int i = page * perPage; i < list.Count && i < (page + 1) * perPage; i++) {
			int slot = i % perPage;
			GameObject card = (GameObject) GameObject.Instantiate(Resources.Load("BasicCard"));
			card.transform.position = new Vector3(20 * (columns - 1) - (slot % columns) * 40, 1, -70 + (slot / columns) * 60);
			BasicCard cardScript = card.GetComponent<BasicCard>();
			cardScript.SetCard(list[i]);
			cardScript.SetManager(manager);
			cards.Add(card);
		}
		return page;
	}

	public static void DestroyCards(List<GameObject> cards) {
		for (int i = 0; i < cards.Count; i++) {
			UnityEngine.Object.Destroy(cards[i]);
		}
		cards.Clear();
	}

	private void ShowPage(int page) {
		currentPage = page;
		DrawCards();
	}

	public void Play(bool isPlay) {
		playing = isPlay;
		selected = 0;
		_showFiltersPopUp = false;
		if (isPlay) DrawCards();
		else DestroyCards(cards);
	}

	public void OnGUI() {
		GameManager.GetGUISkin();
		int scale = GameManager.GetGUIScale();
		GUILayout.BeginArea(new Rect(Screen.width * 2 / 3, 40 * scale, Screen.width / 3, Screen.height - 90 * scale));

		if (_showFiltersPopUp) {
			GUILayout.Label("Show");
			foreach (TypeSearch type in Enum.GetValues(typeof(TypeSearch))) {
				if (GUILayout.Button(type.ToString())) {
					filter = type;
					_showFiltersPopUp = false;
					ShowPage(0);
				}
			}
		} else {
			if (GUILayout.Button("filters (" + filter + ")")) _showFiltersPopUp = true;
			if (inventory.Count == 0) GUILayout.Label("The merchant has no cards for sale.");

			for (int i = currentPage * MAX_CARD_PER_PAGE; i < filtered.Count && i < (currentPage + 1) * MAX_CARD_PER_PAGE; i++) {
				if (GUILayout.Button(ShadowEraCard.GetCardName(filtered[i]) + " - " + prices[filtered[i]] + " gold")) Select(filtered[i]);
			}

			GUILayout.BeginHorizontal();
			if (currentPage > 0 && GUILayout.Button("<")) ShowPage(currentPage - 1);
			if ((currentPage + 1) * MAX_CARD_PER_PAGE < filtered.Count && GUILayout.Button(">")) ShowPage(currentPage + 1);
			GUILayout.EndHorizontal();

			if (selected != 0) {
				GUILayout.Box(selectedText);
				if (GUILayout.Button("BUY - " + prices[selected] + " gold") && !GameManager.isServerProcessing) Buy(selected);
			}
		}
		GUILayout.EndArea();
	}

	private void Buy(int card) {
		if (GameManager.GetPlayerMoney() < prices[card]) {
			HeaderMenu.ShowMessageOK("You need " + prices[card] + " gold to buy " + ShadowEraCard.GetCardName(card) + ".");
		} else {
			Merchant.Instance.StartCoroutine(DoBuy(card));
		}
	}

	// iap.php merchant=buy, card: OK when the server took the price and added the card, else KO and the reason.
	IEnumerator DoBuy(int card) {
		return Deal("merchant=buy\ncard=" + card, delegate {
			HeaderMenu.ShowMessageOK(ShadowEraCard.GetCardName(card) + " has joined your library.");
		});
	}

	// A purchase or sale through iap.php (the SellManager's too), the server message shown meanwhile:
	// on OK the player's data is reloaded and onOK runs, else the server's reason is shown.
	public static IEnumerator Deal(string data, Action onOK) {
		GameManager.isServerProcessing = true;
		HeaderMenu.DisplayServerMessage(true);
		yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("iap.php", data));
		HeaderMenu.DisplayServerMessage(false);
		GameManager.isServerProcessing = false;

		string message = GameManager.Instance.postMessage;
		if (message.StartsWith("OK")) {
			GameManager.LoginRefresh();
			onOK();
		} else {
			HeaderMenu.ShowMessageOK(GameManager.Reason(message));
		}
	}

	private void Select(int card) {
		selected = card;
		string rarity = OpenPackManager.GetRarityName(card);
		selectedText = ShadowEraCard.GetCardName(card) + (rarity == string.Empty ? string.Empty : "\n" + rarity);
	}

	public void OnMouseUp(GameObject card) {
		if (!_showFiltersPopUp) Select(card.GetComponent<BasicCard>().cardNumberAndSet);
	}

	public void OnSwipeLeft(float y) {
		if ((currentPage + 1) * MAX_CARD_PER_PAGE < filtered.Count) ShowPage(currentPage + 1);
	}

	public void OnSwipeRight(float y) {
		if (currentPage > 0) ShowPage(currentPage - 1);
	}

	public void OnMouseDown(GameObject card) { }
	public void OnMouseEnter(GameObject card) { }
	public void OnMouseOver(GameObject card) { }
	public void OnMouseDrag(GameObject card) { }
}
