// Stand-in for the game's web server: the state it keeps (in memory) and the page handlers
// (lobby.php and message.php in GameServerLobby.cs).
// Seeded with a new player without a hero ("newbie"), an existing player with a hero, a
// starter library and deck and a daily reward due ("demo"), a second one to play against
// ("rival", a shadow hero), three quests and the news.
// An unknown login is a new player. Card numbers as the client writes them (+10000 Prophecies,
// +20000 Fates); heroes are the card numbers 1..20 (1..11 human, 12..20 shadow).
// Crystals are never sold here: a purchase receipt is refused (the billing stand-in is unpaid).
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ServerStandIns
{
	public class PlayerRecord
	{
		public string login;
		public int id;
		public string name = string.Empty;   // empty until the player chose a hero
		public int hero;                     // 0: no hero yet
		public int level = 1, xp, gold = 500, crystals = 100;
		public int unreadMessages, friendRequests;
		public bool dailyRewardDue = true;
		public int cotc, dp, sf;             // unopened packs
		public int deckSlot = 1;                      // slot of the current deck, among its hero's decks
		public string deck = string.Empty;            // the current deck, cards joined by ',' (hero first)
		public List<int> library = new List<int>();
		public List<string> decks = new List<string>();   // saved decks; a hero's slots are its decks in order
		public string aiDeck = string.Empty;
		public Dictionary<string, string> friends = new Dictionary<string, string>();   // name → friend/waiting/confirm
		public int rating = 1000;
	}

	public class QuestRecord
	{
		public int id, hero, gold, xp;
		public string title, text, deck;
	}

	public partial class GameServerState
	{
		public Dictionary<string, PlayerRecord> Players = new Dictionary<string, PlayerRecord>();
		public List<QuestRecord> Quests = new List<QuestRecord>();
		// news.php: one item a line, "title#text#author#date".
		public List<string> News = new List<string>();
		// iap.php packs=db: id → "description;;;image;;;price" (sleeves: image backN, playmats: playmatN; bought,
		// they are the cards 510000+N and 540000+N, as the game reads sleeves and playmats).
		public Dictionary<int, string> StoreItems = new Dictionary<int, string> {
			{ 1, "Crimson card sleeves;;;back001;;;50" },
			{ 2, "Night forest playmat;;;playmat002;;;80" },
		};
		// iap.php merchant=list: card → gold price.
		public Dictionary<int, int> MerchantPrices = new Dictionary<int, int>();
		// The card OpenDailyReward gives; 0: a random ally or item of the first set (21..60).
		public int DailyRewardCard;
		public int PackPrice = 100;
		// Crystals to unlock a hero's deck slot 1, 2, 3 (as the deck builder tells the player).
		public int[] DeckSlotPrices = { 0, 25, 50 };
		public Random random = new Random(1);
		int nextId = 1;

		public GameServerState()
		{
			AddPlayer("newbie");
			PlayerRecord demo = AddPlayer("demo");
			GiveHero(demo, "Demo", 1);
			demo.gold = 1200;
			demo.cotc = 1;
			PlayerRecord rival = AddPlayer("rival");
			GiveHero(rival, "Rival", 12);
			rival.dailyRewardDue = false;
			AddQuest("Bandits on the road", "Bandits block the trade road. Teach them a lesson.", 12, 50, 20);
			AddQuest("The haunted crypt", "Something stirs in the old crypt. Put it to rest.", 16, 80, 30);
			AddQuest("A rival's challenge", "A proud warrior wants to test your skill.", 3, 60, 25);
			News.Add("Welcome to the stand-in server#All pages answer from memory on this machine.#Team#2026-01-15");
			News.Add("Quests are open#Three quests wait on the world map.#Team#2026-01-10");
			for (int c = 21; c <= 60; c++)
				MerchantPrices[c] = 20 + (c % 5) * 10;
		}

		public PlayerRecord AddPlayer(string login)
		{
			PlayerRecord p = new PlayerRecord();
			p.login = login;
			p.id = nextId++;
			Players[login] = p;
			return p;
		}

		public QuestRecord AddQuest(string title, string text, int hero, int gold, int xp)
		{
			QuestRecord q = new QuestRecord();
			q.id = Quests.Count + 1;
			q.title = title;
			q.text = text;
			q.hero = hero;
			q.deck = Join(StarterDeck(hero));
			q.gold = gold;
			q.xp = xp;
			Quests.Add(q);
			return q;
		}

		// The hero and two of each of fifteen (or pairs) allies of its side.
		public static List<int> StarterDeck(int hero, int pairs = 15)
		{
			List<int> deck = new List<int>();
			deck.Add(hero);
			int first = hero >= 12 ? 41 : 21;
			for (int i = 0; i < 2 * pairs; i++)
				deck.Add(first + i / 2);
			return deck;
		}

		public void GiveHero(PlayerRecord p, string name, int hero)
		{
			p.name = name;
			p.hero = hero;
			List<int> deck = StarterDeck(hero);
			p.library = new List<int>(deck);
			p.deck = Join(deck);
			p.decks = new List<string>();
			p.decks.Add(p.deck);
			p.deckSlot = 1;
		}

		public static string Join(List<int> cards)
		{
			List<string> parts = new List<string>();
			foreach (int c in cards)
				parts.Add(c.ToString(CultureInfo.InvariantCulture));
			return string.Join(",", parts.ToArray());
		}

		static int Int(Dictionary<string, string> f, string key)
		{
			string v;
			int n;
			return f.TryGetValue(key, out v) && int.TryParse(v, out n) ? n : 0;
		}

		static string Str(Dictionary<string, string> f, string key)
		{
			string v;
			return f.TryGetValue(key, out v) ? v : string.Empty;
		}

		static string Lines(params object[] values)
		{
			List<string> parts = new List<string>();
			foreach (object v in values)
				parts.Add(Convert.ToString(v, CultureInfo.InvariantCulture));
			return string.Join("\n", parts.ToArray());
		}

		// The reply to a page (null: no such page).
		public string Handle(string page, Dictionary<string, string> f)
		{
			if (page == "news.php")
				return string.Join("\n", News.ToArray());
			if (page.StartsWith("cards/") || page.EndsWith(".unity3d"))
				return string.Empty;   // asset bundles: blank
			string login = Str(f, "login");
			if (login == string.Empty)
				return "KO No login given.";
			PlayerRecord p;
			if (!Players.TryGetValue(login, out p))
				p = AddPlayer(login);
			if (Meltdown(p, page, f) is string meltdown) return meltdown;   // GameServerMeltdown.cs
			switch (page) {
			case "login.php": return Login(p, f);
			case "award.php": return Award(p, f);
			case "world.php": return World(p, f);
			case "deck.php": return Deck(p, f);
			case "iap.php": return Iap(p, f);
			case "lobby.php": return Lobby(p, f);
			case "message.php": return Messages(p, f);
			case "auction.php": return Auction(p, f);
			case "tournament.php": return Tournament(p, f);
			}
			return null;
		}

		string Login(PlayerRecord p, Dictionary<string, string> f)
		{
			string action = Str(f, "a");
			if (action == "refresh") {
				string reply = Lines("OK", p.id, p.name, p.level, p.gold, p.crystals, 1, p.unreadMessages, p.friendRequests,
					p.dailyRewardDue ? 1 : 0, p.cotc + "," + p.dp + "," + p.sf, p.deckSlot, p.deck, Join(p.library));
				foreach (string d in p.decks)
					reply += "\n" + d;
				return reply;
			}
			if (action == "choose_hero") {
				string name = Str(f, "name").Trim();
				int hero = Int(f, "hero");
				if (p.hero != 0)
					return "KO You already have a hero.";
				if (name.Length < 3)
					return "KO Your name must be at least 3 characters long.";
				foreach (PlayerRecord other in Players.Values)
					if (other != p && string.Equals(other.name, name, StringComparison.OrdinalIgnoreCase))
						return "KO That name is taken, please choose another.";
				if (hero < 1 || hero > 20)
					return "KO Unknown hero.";
				GiveHero(p, name, hero);
				return "OK";
			}
			return "KO Unknown login action.";
		}

		string Award(PlayerRecord p, Dictionary<string, string> f)
		{
			string action = Str(f, "action");
			if (action == "CheckDailyReward")
				return Lines("OK", p.dailyRewardDue ? 1 : 0);
			if (action == "OpenDailyReward") {
				if (!p.dailyRewardDue)
					return "KO Your daily reward is not ready yet.";
				int card = DailyRewardCard != 0 ? DailyRewardCard : 21 + random.Next(40);
				p.dailyRewardDue = false;
				p.library.Add(card);
				return Lines("OK", card);
			}
			if (action == "Award")
				return p.gold + ";;;" + p.crystals;
			return "KO Unknown award action.";
		}

		string World(PlayerRecord p, Dictionary<string, string> f)
		{
			string action = Str(f, "a");
			if (action == string.Empty) {
				List<object> lines = new List<object>();
				lines.Add("OK");
				lines.Add(Quests.Count);
				foreach (QuestRecord q in Quests) {
					lines.Add(q.id); lines.Add(q.title); lines.Add(q.text); lines.Add(q.hero);
					lines.Add(q.deck); lines.Add(q.gold); lines.Add(q.xp);
				}
				return Lines(lines.ToArray());
			}
			if (action == "get_ai_deck")
				return Lines("OK", p.aiDeck != string.Empty ? p.aiDeck : Join(StarterDeck(12)));
			if (action == "insert_ai_deck") {
				p.aiDeck = Str(f, "deck");
				return "OK";
			}
			if (action == "end_quest") {
				QuestRecord q = Quests.Find(delegate(QuestRecord x) { return x.id == Int(f, "quest_id"); });
				if (q == null && Int(f, "quest_id") == 999)
					q = new QuestRecord { id = 999 };   // the deck builder's Custom AI match: a quest with no bounty
				if (q == null)
					return "KO Unknown quest.";
				string result = Str(f, "result");
				int gold = result == "victory" ? q.gold : 0;
				int xp = result == "victory" ? q.xp : result == "draw" ? q.xp / 2 : q.xp / 5;
				int before = p.xp;
				p.xp += xp;
				p.gold += gold;
				while (p.xp >= NextLevelXp(p.level))
					p.level++;
				return Lines("OK", gold, xp, before, p.xp, NextLevelXp(p.level), p.gold, p.level);
			}
			return "KO Unknown world action.";
		}

		public static int NextLevelXp(int level)
		{
			return 100 * level * level;
		}

		string Deck(PlayerRecord p, Dictionary<string, string> f)
		{
			string action = Str(f, "a");
			if (action == "load")
				return p.decks.Count == 0 ? "OK" : "OK\n" + string.Join("\n", p.decks.ToArray());
			if (action == "save") {
				int slot = Int(f, "slot");
				string deck = Str(f, "deck");
				string hero = deck.Split(',')[0];
				List<int> slots = new List<int>();   // indexes in p.decks of this hero's decks
				for (int i = 0; i < p.decks.Count; i++)
					if (p.decks[i].Split(',')[0] == hero)
						slots.Add(i);
				if (hero == string.Empty || slot < 1 || slot > slots.Count + 1 || slot > DeckSlotPrices.Length)
					return "KO Unknown deck slot.";
				if (slot > slots.Count) {
					int price = DeckSlotPrices[slot - 1];
					if (p.crystals < price)
						return "KO This deck slot costs " + price + " Shadow Crystals.";
					p.crystals -= price;
					p.decks.Add(deck);
				} else {
					p.decks[slots[slot - 1]] = deck;
				}
				p.deck = deck;
				p.deckSlot = slot;
				return "OK\n" + p.crystals + "\n" + string.Join("\n", p.decks.ToArray());
			}
			return "KO Unknown deck action.";
		}

		string Iap(PlayerRecord p, Dictionary<string, string> f)
		{
			string packs = p.cotc + "," + p.dp + "," + p.sf;
			if (f.ContainsKey("inventory"))
				return Lines("OK", p.gold, p.crystals, packs);
			if (Str(f, "packs") == "db") {
				// Sleeves and playmats: id;;;description;;;image;;;price records, each ended by ###.
				string db = string.Empty;
				foreach (KeyValuePair<int, string> item in StoreItems)
					db += item.Key + ";;;" + item.Value + "###";
				return db;
			}
			if (f.ContainsKey("purchase"))
				return Purchase(p, Int(f, "purchase"));
			if (f.ContainsKey("validate"))
				return "KO The purchase could not be verified.";
			string merchant = Str(f, "merchant");
			int card = Int(f, "card");
			int price;
			switch (merchant) {
			case "list":
				List<object> lines = new List<object>();
				lines.Add("OK");
				foreach (KeyValuePair<int, int> kv in MerchantPrices)
					lines.Add(kv.Key + ";;;" + kv.Value);
				return Lines(lines.ToArray());
			case "buy":
				if (!MerchantPrices.TryGetValue(card, out price))
					return "KO The merchant does not sell this card.";
				if (p.gold < price)
					return "KO Not enough gold.";
				p.gold -= price;
				p.library.Add(card);
				return "OK";
			case "quote":
				return Lines("OK", SellPrice(card));
			case "sell":
				if (!p.library.Remove(card))
					return "KO You do not have this card.";
				p.gold += SellPrice(card);
				return "OK";
			}
			return "KO Unknown purchase.";
		}

		// iap.php purchase: 501-503 booster packs (free with an unopened pack of that set, else
		// PackPrice crystals): a hero and 14 cards of its set, in CardsEnum's numbers (Call of the
		// Crystals: heroes 1-20, cards 21-60; Dark Prophecies: its alternate art heroes 10201-10220,
		// cards 10001-10152; Shattered Fates: heroes 20001-20010, cards 20011-20200); 504-513
		// pre-constructed decks (PackPrice): two heroes and two of each of twenty cards of that side;
		// 514 the anthology (1000): two decks; 600+id a store item.
		string Purchase(PlayerRecord p, int pack)
		{
			int price = pack == 514 ? 1000 : PackPrice;
			string item = null;
			if (pack > 600) {
				if (!StoreItems.TryGetValue(pack - 600, out item))
					return "KO Unknown item.";
				price = int.Parse(item.Split(new string[] { ";;;" }, StringSplitOptions.None)[2]);
			} else if (pack < 501 || pack > 514) {
				return "KO Unknown pack.";
			}
			bool unopened = pack == 501 && p.cotc > 0 || pack == 502 && p.dp > 0 || pack == 503 && p.sf > 0;
			if (unopened)
				price = 0;
			if (p.crystals < price)
				return "KO You need " + price + " Shadow Crystals for this.";
			p.crystals -= price;
			if (pack <= 503 && !unopened) {
				// A booster bought joins the unopened packs; the merchant opens it (for free) afterwards.
				if (pack == 501) p.cotc++; else if (pack == 502) p.dp++; else p.sf++;
				return Lines("OK", p.gold, p.crystals, p.cotc + "," + p.dp + "," + p.sf, string.Empty);
			}
			if (pack == 501 && unopened) p.cotc--;
			if (pack == 502 && unopened) p.dp--;
			if (pack == 503 && unopened) p.sf--;
			List<int> cards = new List<int>();
			if (pack <= 503) {
				int set = pack - 501;
				cards.Add(new int[] { 1, 10201, 20001 }[set] + random.Next(new int[] { 20, 20, 10 }[set]));
				for (int i = 0; i < 14; i++)
					cards.Add(new int[] { 21, 10001, 20011 }[set] + random.Next(new int[] { 40, 152, 190 }[set]));
			} else if (pack <= 513) {
				int hero = pack <= 508 ? 1 + (pack - 504) * 2 : Math.Min(12 + (pack - 509) * 2, 19);
				cards = StarterDeck(hero, 20);
				cards.Insert(1, hero + 1);
			} else if (pack == 514) {
				cards = StarterDeck(6);
				cards.AddRange(StarterDeck(16));
			} else {
				string image = item.Split(new string[] { ";;;" }, StringSplitOptions.None)[1];
				cards.Add(image.StartsWith("back") ? 510000 + int.Parse(image.Substring(4)) : 540000 + int.Parse(image.Substring(7)));
			}
			p.library.AddRange(cards);
			return Lines("OK", p.gold, p.crystals, p.cotc + "," + p.dp + "," + p.sf, Join(cards));
		}

		int SellPrice(int card)
		{
			int price;
			return MerchantPrices.TryGetValue(card, out price) ? price / 2 : 5;
		}
	}
}
