/*
 * Keeps a paged card grid and an order form in step with the server's list of orders. DrawCards
 * has to run first: it clears the choice, draws page 0 and starts the order fetch on the given
 * MonoBehaviour, because this class cannot run coroutines itself. _OnGUI, called every frame by
 * its owner, draws the orders and the form. Clicking an order or a card (OnMouseUp) sets selected,
 * and the form appears only once it is set. Placing, editing or withdrawing an order gives it
 * LoadOrders as its callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

// The auction house that BidManager drives: the player's cards (store), fifteen a page, and the
// open orders of auction.php (read by Bid.GetOrderCommand). A card chosen by a click, or an order
// chosen in the list, fills in a sell or buy order (quantity, gold each, days) placed with an
// OrderCommand; the player's own orders can be edited (EditCommand) or withdrawn (SetExpireCommand).
public class BaseAuction {
	private const int MAX_CARD_PER_PAGE = 15;

	public List<int> store = new List<int>();
	private GameObject gameObject;
	private MonoBehaviour behaviour;
	private Bid bid;
	private List<GameObject> cards = new List<GameObject>();
	private List<Orderer> orders = new List<Orderer>();
	private int currentPage;
	private int selected;
	private Orderer editing;
	private string qty = "1";
	private string price = "100";
	private string days = "3";

	public BaseAuction(GameObject _gameObject, MonoBehaviour _behaviour) {
		gameObject = _gameObject;
		behaviour = _behaviour;
		// Bid is a component, so it needs its own GameObject; its listSeller and listBuyer are
		// read once GetOrderCommand has finished.
		bid = new GameObject("Bid").AddComponent<Bid>();
	}

	public void DrawCards() {
		// A selected value of 0 means no card is chosen, which hides the order form.
		selected = 0;
		ShowPage(0);
		LoadOrders();
	}

	public void DestroyCards() {
		BuyManager.DestroyCards(cards);
	}

	private void ShowPage(int page) {
		DestroyCards();
		// currentPage keeps the page number DrawPage returns, and the arrow buttons step from it.
		currentPage = BuyManager.DrawPage(cards, store, page, gameObject, MAX_CARD_PER_PAGE, 5);
	}

	private void LoadOrders() {
		// Clearing editing makes the form fall back to the sell and buy buttons while the list
		// reloads.
		editing = null;
		behaviour.StartCoroutine(GetOrders());
	}

	IEnumerator GetOrders() {
		// The list is replaced only after the fetch completes, with sell orders placed before buy
		// orders.
		yield return behaviour.StartCoroutine(bid.GetOrderCommand());
		orders = new List<Orderer>(bid.listSeller);
		orders.AddRange(bid.listBuyer);
	}

	public void _OnGUI() {
		int scale = GameManager.GetGUIScale();
		GUILayout.BeginArea(new Rect(Screen.width * 2 / 3, 40 * scale, Screen.width / 3, Screen.height - 90 * scale));
		GUILayout.Label("Auction house");
		if (orders.Count == 0) GUILayout.Label("No open orders.");
		foreach (Orderer order in orders) {
			if (GUILayout.Button("#" + order.transactionID + " " + (order.isBuy ? "BUY " : "SELL ") + order.qty + " x " + CardName(order.Card)
					+ " at " + order.price + " gold, " + order.Name + ", until " + order.timeEnd.ToString("yyyy-MM-dd HH:mm"))) {
				Choose(order);
			}
		}

		GUILayout.BeginHorizontal();
		if (currentPage > 0 && GUILayout.Button("<")) ShowPage(currentPage - 1);
		// The next arrow appears only while cards remain beyond this page: with 31 cards on page
		// 1, (1+1)*15 = 30 < 31, so page 2 holds the last card.
		if ((currentPage + 1) * MAX_CARD_PER_PAGE < store.Count && GUILayout.Button(">")) ShowPage(currentPage + 1);
		GUILayout.EndHorizontal();

		if (selected != 0) {
			GUILayout.Label(ShadowEraCard.GetCardName(selected) + " (you have " + Owned(selected) + ")");
			GUILayout.Label("quantity");
			qty = GUILayout.TextField(qty);
			GUILayout.Label("gold each");
			price = GUILayout.TextField(price);
			GUILayout.Label("days");
			days = GUILayout.TextField(days);
			if (editing != null) {
				if (GUILayout.Button("EDIT ORDER")) Edit();
				if (GUILayout.Button("WITHDRAW ORDER")) {
					editing.CallBack = LoadOrders;
					Run(new SetExpireCommand(editing));
				}
			} else {
				if (GUILayout.Button("SELL ORDER")) Place(false);
				if (GUILayout.Button("BUY ORDER")) Place(true);
			}
		}
		GUILayout.EndArea();
	}

	public void OnMouseUp(GameObject card) {
		selected = card.GetComponent<BasicCard>().cardNumberAndSet;
		editing = null;
	}

	private void Choose(Orderer order) {
		// If the order's card is not a number, TryParse sets selected to 0 and the form hides.
		int.TryParse(order.Card, out selected);
		qty = order.qty.ToString();
		price = order.price.ToString();
		// Only the player's own orders can be edited or withdrawn; choosing anyone else's order
		// just fills in the form for a new order.
		editing = order.ID == GameManager.Instance.playerId ? order : null;
		order.behaviour = behaviour;
	}

	private static string CardName(string card) {
		int cardNumberAndSet;
		return int.TryParse(card, out cardNumberAndSet) ? ShadowEraCard.GetCardName(cardNumberAndSet) : card;
	}

	private static int Owned(int card) {
		return GameManager.GetPlayerLibrary().FindAll(delegate(int c) { return c == card; }).Count;
	}

	// Reads the order form; false (and the player is told) when a field is not a positive number.
	private bool ReadForm(out int quantity, out int unitPrice, out decimal expireDays) {
		// Using & instead of && runs all three parses, so every out value is assigned before the
		// method returns.
		bool ok = int.TryParse(qty, out quantity) & int.TryParse(price, out unitPrice) & decimal.TryParse(days, out expireDays);
		if (ok && quantity > 0 && unitPrice > 0 && expireDays > 0) return true;
		HeaderMenu.ShowMessageOK("Enter a quantity, a price in gold and a number of days, all above zero.");
		return false;
	}

	private void Place(bool isBuy) {
		int quantity, unitPrice;
		decimal expireDays;
		if (!ReadForm(out quantity, out unitPrice, out expireDays)) return;
		// A buy order must be covered in full: 3 cards at 100 gold each need 300 gold.
		if (isBuy && GameManager.GetPlayerMoney() < quantity * unitPrice) {
			HeaderMenu.ShowMessageOK("You need " + (quantity * unitPrice) + " gold to place this order.");
			return;
		}
		// A sell order cannot ask for more copies than the player's library holds.
		if (!isBuy && Owned(selected) < quantity) {
			HeaderMenu.ShowMessageOK("You have only " + Owned(selected) + " of " + ShadowEraCard.GetCardName(selected) + ".");
			return;
		}
		Orderer order = new Orderer(GameManager.Instance.playerId, GameManager.Instance.playerName, selected.ToString());
		order.qty = quantity;
		order.price = unitPrice;
		order.expire = expireDays;
		order.isBuy = isBuy;
		order.behaviour = behaviour;
		order.CallBack = LoadOrders;
		Run(new OrderCommand(order));
	}

	private void Edit() {
		int quantity, unitPrice;
		decimal expireDays;
		if (!ReadForm(out quantity, out unitPrice, out expireDays)) return;
		editing.qty = quantity;
		editing.price = unitPrice;
		editing.expire = expireDays;
		editing.CallBack = LoadOrders;
		Run(new EditCommand(editing));
	}

	private void Run(ICommand command) {
		// Each command gets a new Invoker that runs it straight away.
		Invoker invoker = new Invoker();
		invoker.SetCommand(command);
		invoker.Execute();
	}
}
