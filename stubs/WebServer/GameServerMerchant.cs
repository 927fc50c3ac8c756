// Stand-in for the game web server's auction.php (the Merchant's auction house: Bid, Orderer and
// its commands), from memory. Orders to sell or buy cards for gold, open until withdrawn; the
// player must have the cards of a sell order and the gold of a buy order. GetOrderCommand lists
// the open orders as Bid reads them: "isBuy;;;card;;;name;;;qty;;;price;;;start;;;end;;;id;;;
// playerId;;;days" records, each ended by ###, or NULL.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ServerStandIns
{
	public class AuctionOrder
	{
		public int id, playerId, qty, price;
		public bool isBuy, done;
		public string card, name;
		public decimal days;
		public DateTime start, end;
	}

	public partial class GameServerState
	{
		public List<AuctionOrder> Orders = new List<AuctionOrder>();

		const string DateFormat = "yyyy-MM-dd HH:mm:ss";

		string Auction(PlayerRecord p, Dictionary<string, string> f)
		{
			AuctionOrder order = Orders.Find(delegate(AuctionOrder o) { return o.id == Int(f, "id") && !o.done; });
			switch (Str(f, "action")) {
			case "GetDate":
				return DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture);
			case "GetOrderCommand":
				string list = string.Empty;
				foreach (AuctionOrder o in Orders)
					if (!o.done)
						list += string.Join(";;;", new string[] { o.isBuy ? "1" : "0", o.card, o.name, o.qty.ToString(), o.price.ToString(),
							o.start.ToString(DateFormat, CultureInfo.InvariantCulture), o.end.ToString(DateFormat, CultureInfo.InvariantCulture),
							o.id.ToString(), o.playerId.ToString(), o.days.ToString(CultureInfo.InvariantCulture) }) + "###";
				return list == string.Empty ? "NULL" : list;
			case "Order":
				order = new AuctionOrder();
				order.isBuy = Str(f, "isBuy") == "1";
				order.card = Str(f, "card");
				order.id = Orders.Count + 1;
				order.playerId = p.id;
				order.name = p.name;
				string reply = Place(p, order, f);
				if (reply == "OK")
					Orders.Add(order);
				return reply;
			case "Edit":
				if (order == null || order.playerId != p.id)
					return "KO This is not one of your open orders.";
				return Place(p, order, f);
			case "SetExpire":
				if (order == null || order.playerId != p.id)
					return "KO This is not one of your open orders.";
				order.done = true;
				return "OK";
			}
			return "KO Unknown auction action.";
		}

		// Sets an order's quantity, price and days from the form when the player covers it.
		string Place(PlayerRecord p, AuctionOrder order, Dictionary<string, string> f)
		{
			decimal days;
			decimal.TryParse(Str(f, "expire"), NumberStyles.Number, CultureInfo.InvariantCulture, out days);
			int qty = Int(f, "qty"), price = Int(f, "price"), card;
			int.TryParse(order.card, out card);
			string refused = qty <= 0 || price <= 0 || days <= 0 ? "KO Quantity, price and days must be above zero."
				: order.isBuy && p.gold < qty * price ? "KO You need " + qty * price + " gold for this order."
				: !order.isBuy && p.library.FindAll(delegate(int c) { return c == card; }).Count < qty ? "KO You do not have enough of this card."
				: null;
			if (refused != null)
				return refused;
			order.qty = qty;
			order.price = price;
			order.days = days;
			order.start = DateTime.Now;
			order.end = order.start.AddHours((double)days * 24);
			return "OK";
		}
	}
}
