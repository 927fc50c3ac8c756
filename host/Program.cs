// The start: `dotnet run --project host -- [scene] [login | --login NAME] [--port N] [--jasmine-port N] [--join] [--prefs FILE]`
// (--join: use the server stand-ins of another start at those ports, for a second player).
// Does Unity's part (GameStart), runs frames, prints what each screen shows when it changes and
// reads the person's input, one line at a time, from standard input:
//   LABEL            press the button (or toggle) with that text ("" presses a button without text)
//   press N          press the N-th button of the screen (the number shown before it)
//   type TEXT        type into the first text field; type N TEXT into the N-th (from 0)
//   click NAME       click the object with that name (OnMouseDown/Up/UpAsButton, NGUI's OnPress/OnClick);
//                    in a match the cards in play and in hand are listed by name (* marks those that can act)
//   hover NAME       move the mouse over the object (OnMouseEnter/Over, NGUI's OnHover): a match card's pop-up
//   key K            press the key (a KeyCode name: Alpha1, Escape...) for the next frame
//   wait N | wait Ns run N frames, or N simulated seconds
//   screen           print the screen again, and the objects made from prefabs
//   quit             stop (also at the end of the input)
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Host
{
	public static class Program
	{
		static string shown = string.Empty;
		static string scene = string.Empty;
		static string lastLog;
		static Dictionary<string, int> errors = new Dictionary<string, int>();

		public static int Main(string[] args)
		{
			string login = null, first = GameStart.FirstScene;
			int port = 0, jasminePort = 0;
			bool join = false;
			for (int i = 0; i < args.Length; i++) {
				if (args[i] == "--login" && i + 1 < args.Length)
					login = args[++i];
				else if (args[i] == "--port" && i + 1 < args.Length)
					port = int.Parse(args[++i]);
				else if (args[i] == "--jasmine-port" && i + 1 < args.Length)
					jasminePort = int.Parse(args[++i]);
				else if (args[i] == "--prefs" && i + 1 < args.Length)
					PlayerPrefs.FilePath = args[++i];   // PlayerPrefs kept in that file from one start to the next
				else if (args[i] == "--join")
					join = true;
				else if (GameStart.Scenes.ContainsKey(args[i]))
					first = args[i];
				else
					login = args[i];
			}
			Action<string> print = Debug.Output;
			Debug.Output = delegate(string text) {
				// An error repeated each frame is printed once.
				if (text.StartsWith("Error: ")) {
					int seen;
					errors.TryGetValue(text, out seen);
					errors[text] = seen + 1;
					if (seen > 0)
						return;
				}
				// So is a line logged again and again in a row (DraftMode's mode each frame).
				if (text == lastLog)
					return;
				lastLog = text;
				print(text);
			};
			Console.WriteLine("== Scene " + first + " ==");
			login = login ?? PlayerPrefs.GetString("login", "demo");
			if (join) {
				GameStart.Connect(login, first, port, jasminePort);
			} else {
				ServerStandIns.GameWebServer web = new ServerStandIns.GameWebServer(port);
				GameStart.Begin(login, first, web, new ServerStandIns.JasmineServer(jasminePort, web.State));
				port = web.Port;
				jasminePort = GameStart.Jasmine.Port;
			}
			scene = first;
			Console.WriteLine("Game web server stand-in at " + BuildConfig.url + ", real-time server stand-in at 127.0.0.1:"
				+ jasminePort + (join ? " (another start's)" : " (a second player: --join --port " + port + " --jasmine-port " + jasminePort + ")")
				+ "; login " + login);
			Console.WriteLine("Input: a button label, press N, type [N] TEXT, click NAME, hover NAME, key K, wait N[s], screen, quit");
			try {
				while (true) {
					Settle();
					Show(false);
					Console.Write("> ");
					string line = Console.ReadLine();
					if (line == null) {
						Console.WriteLine("(end of input)");
						break;
					}
					line = line.Trim();
					if (line == "quit")
						break;
					Do(line);
				}
			} finally {
				if (!join) {
					GameStart.WebServer.Dispose();
					GameStart.Jasmine.Dispose();
				}
			}
			return 0;
		}

		static void Do(string line)
		{
			string[] w = line.Split(new[] { ' ' }, 2);
			string rest = w.Length > 1 ? w[1] : string.Empty;
			int n;
			switch (w[0]) {
			case "":
				return;
			case "wait":
				if (rest.EndsWith("s") && int.TryParse(rest.TrimEnd('s'), out n))
					RunFrames(0, n);
				else
					RunFrames(int.TryParse(rest, out n) ? n : 30, 0);
				return;
			case "type":
				string[] t = rest.Split(new[] { ' ' }, 2);
				if (t.Length == 2 && int.TryParse(t[0], out n))
					GUIRecord.Type(n, t[1]);
				else
					GUIRecord.Type(rest);
				break;
			case "click":
				GameObject go = Named(rest);
				if (go == null)
					return;
				EngineLoop.Click(go);
				go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				break;
			case "hover":
				GameObject over = Named(rest);
				if (over == null)
					return;
				over.SendMessage("OnMouseEnter", SendMessageOptions.DontRequireReceiver);
				over.SendMessage("OnMouseOver", SendMessageOptions.DontRequireReceiver);
				over.SendMessage("OnHover", true, SendMessageOptions.DontRequireReceiver);
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(rest, out key)) {
					Console.WriteLine("key K: a KeyCode name, e.g. Alpha1");
					return;
				}
				Input.PressKey(key);
				break;
			case "press":
				if (!int.TryParse(rest, out n)) {
					Console.WriteLine("press N: the number shown before a button");
					return;
				}
				GUIRecord.PressAt(n);
				break;
			case "screen":
				Show(true);
				Console.WriteLine("      From prefabs: " + Clones());
				return;
			default:
				string label = line == "\"\"" ? string.Empty : line;
				if (!GUIRecord.Buttons().Contains(label))
					Console.WriteLine("No button \"" + label + "\" on the screen (pressing it anyway)");
				GUIRecord.Press(label);
				break;
			}
			EngineLoop.Step();
		}

		// Runs frames until the screen has stayed the same for 3 seconds (at most 30 seconds).
		static void Settle()
		{
			string last = null;
			int same = 0;
			for (int i = 0; i < 900 && same < 90; i++) {
				Step();
				// A ticking turn timer ("0:42") does not keep the screen from settling.
				string now = Regex.Replace(Describe(), "\"\\d+:\\d\\d\"", "\"#:##\"");
				same = now == last ? same + 1 : 0;
				last = now;
			}
		}

		static void RunFrames(int frames, float seconds)
		{
			float end = Time.time + seconds;
			for (int i = 0; i < frames || Time.time < end - 1e-5f; i++) {
				Step();
				Show(false);
			}
		}

		static void Step()
		{
			EngineLoop.Step();
			if (Application.loadedLevelName != scene) {
				scene = Application.loadedLevelName;
				Console.WriteLine("== Scene " + scene + " ==");
			}
		}

		static void Show(bool always)
		{
			string now = Describe();
			if (now == shown && !always)
				return;
			shown = now;
			Console.WriteLine("-- screen (" + scene + ") --");
			Console.Write(now);
			Console.WriteLine("--");
		}

		// The last frame's controls, one a line; buttons (and toggles) with their number for press N.
		static string Describe()
		{
			StringBuilder sb = new StringBuilder();
			int button = 0;
			foreach (GUIRecord.Entry e in GUIRecord.Last) {
				bool pressable = e.kind == "Button" || e.kind == "Toggle";
				if (pressable)
					sb.AppendLine("  [" + button++ + "] " + e + (e.kind == "Toggle" && e.value ? " (on)" : string.Empty));
				else if (!string.IsNullOrEmpty(e.text) || e.kind == "TextField" || e.kind == "TextArea")
					sb.AppendLine("      " + e);
			}
			// Cards shown on their own (the daily reward, the merchant's, the deck builder's), with the
			// name to click them by ("#N": the N-th card of that name).
			Dictionary<string, int> seen = new Dictionary<string, int>();
			foreach (GameObject go in Cards()) {
				int card = go.GetComponent<BasicCard>().cardNumberAndSet;
				string path = CardPath(go);
				seen[path] = seen.ContainsKey(path) ? seen[path] + 1 : 1;
				sb.AppendLine("      Card " + card + (Enum.IsDefined(typeof(CardsEnum), card) ? " " + (CardsEnum)card : string.Empty)
					+ "  (click " + path + (seen[path] > 1 ? " #" + seen[path] : string.Empty) + ")");
			}
			// The end screen's figures (StatsAnimator's fields, which the scene's labels show) and its button.
			foreach (GameObject go in EngineLoop.SceneObjects()) {
				StatsAnimator stats = go.GetComponent<StatsAnimator>();
				if (stats != null && stats.IsReady)
					sb.AppendLine("      Gold " + stats.GoldEarned + ", " + stats.XpEarned + ", xp " + stats.CurrentXp + ", turns " + stats.TurnsPlayed
						+ ", time " + stats.MatchTime + "; " + stats.AllyCountLabel + " " + stats.AllyCountText + ", " + stats.TotalDmgLabel + " " + stats.TotalDmgText
						+ "\n      Continue (click Continue)");
			}
			// The match's cards in play, in the player's hand and laid out from a graveyard or deck, by the name to click,
			// and where the camera is.
			List<MatchEntry> match = MatchCards();
			for (int side = 0; match.Count > 0 && side < 2; side++) {
				sb.AppendLine("      " + (side == 0 ? "Player" : "Enemy") + ": resources " + GameModel.ResourcesCount(side) + ", deck " + GameModel.DeckCount(side)
					+ ", graveyard " + GameModel.GraveyardCount(side) + (side == 1 ? ", hand " + GameModel.HandCount(1) : string.Empty));
				foreach (MatchEntry c in match.FindAll(delegate(MatchEntry e) { return e.side == side; }))
					sb.AppendLine("        " + c.zone + " " + c.name + ": " + c.card.GetCardName()
						+ (c.zone == "hand" ? string.Empty : " " + c.card.attack + "/" + c.card.curHealth)
						+ (GameModel.gameData.highlightedCards.Contains(c.card) ? " *" : string.Empty)
						+ (Gameplay.Instance != null && Gameplay.Instance.clickedCard == c.card ? " (selected)" : string.Empty));
			}
			// The card pop-up (Popup, over a match card): the face it puts on its card and the figures it shows.
			GameObject popup = GameObject.Find("Popup");
			BasicCard shown = popup != null ? popup.GetComponentInChildren<BasicCard>() : null;
			if (shown != null && shown.gameObject.activeInHierarchy) {
				object faces = typeof(DelayedLoadTexture).GetField("textureNames", BindingFlags.NonPublic | BindingFlags.Instance)
					.GetValue(shown.transform.Find("Card Front").GetComponent<DelayedLoadTexture>());
				sb.Append("      Pop-up " + string.Join(" ", (List<string>)faces));
				foreach (string figure in new[] { "attack", "health" })
					if (shown.transform.Find(figure).gameObject.activeSelf)
						sb.Append(", " + figure + " " + shown.transform.Find(figure).renderer.material.mainTexture.name);
				sb.AppendLine();
			}
			if (match.Count > 0 && Camera.main != null)
				sb.AppendLine("      Camera " + CameraControl.curPosition + " at " + Camera.main.transform.position);

			// The song AudioManager plays (clips are blank).
			GameObject audio = GameObject.Find("AudioManager");
			if (audio != null && audio.GetComponent<AudioManager>().curState == AudioManager.PlayState.playing)
				sb.AppendLine("      Music \"" + audio.GetComponent<AudioManager>().playing + "\"");
			return sb.ToString();
		}

		// The live objects made from prefabs under their prefab's name (effects, birds, clouds), with their count.
		static string Clones()
		{
			List<string> names = new List<string>();
			Dictionary<string, int> count = new Dictionary<string, int>();
			foreach (GameObject go in EngineLoop.SceneObjects())
				if (go.name.EndsWith("(Clone)") && go.activeInHierarchy) {
					if (!count.ContainsKey(go.name))
						names.Add(go.name);
					count[go.name] = count.ContainsKey(go.name) ? count[go.name] + 1 : 1;
				}
			return string.Join(", ", names.ConvertAll(delegate(string n) { return n + (count[n] > 1 ? " x" + count[n] : string.Empty); }));
		}

		static List<GameObject> Cards()
		{
			return EngineLoop.SceneObjects().FindAll(delegate(GameObject go) {
				BasicCard card = go.GetComponent<BasicCard>();
				return card != null && go.activeInHierarchy && card.cardNumberAndSet != 0 && CardPath(go) != "Popup/" + go.name;
			});
		}

		static string CardPath(GameObject go)
		{
			return (go.transform.parent != null ? go.transform.parent.name + "/" : string.Empty) + go.name;
		}

		// A shown card by the name Describe gives it ("Deck/Card 21", "Card 21 #2"); null if none.
		static GameObject FindCard(string name)
		{
			int hash = name.LastIndexOf(" #"), n = 1;
			if (hash > 0 && int.TryParse(name.Substring(hash + 2), out n))
				name = name.Substring(0, hash);
			else
				n = 1;
			List<GameObject> found = Cards().FindAll(delegate(GameObject go) { return CardPath(go) == name; });
			return n >= 1 && n <= found.Count ? found[n - 1] : null;
		}

		class MatchEntry
		{
			public int side;
			public string zone, name;
			public ShadowEraCard card;
		}

		// Of each side the hero, allies, items, the player's hand, and the cards a graveyard or deck display lays out, with
		// their zone and the name to click them by: the object's name, "#N" for the N-th of that name (an ally and its copy).
		static List<MatchEntry> MatchCards()
		{
			List<MatchEntry> cards = new List<MatchEntry>();
			Dictionary<string, int> seen = new Dictionary<string, int>();
			for (int side = 0; Application.loadedLevelName == "Gameplay" && GameModel.GetHero(0) != null && side < 2; side++) {
				List<KeyValuePair<string, ShadowEraCard>> zones = new List<KeyValuePair<string, ShadowEraCard>>();
				zones.Add(new KeyValuePair<string, ShadowEraCard>("hero", GameModel.GetHero(side)));
				for (int i = 0; i < GameModel.AlliesCount(side); i++)
					zones.Add(new KeyValuePair<string, ShadowEraCard>("ally", GameModel.GetAlly(side, i)));
				for (int i = 0; i < GameModel.ItemsCount(side); i++)
					zones.Add(new KeyValuePair<string, ShadowEraCard>("item", GameModel.GetItem(side, i)));
				for (int i = 0; side == 0 && i < GameModel.HandCount(0); i++)
					zones.Add(new KeyValuePair<string, ShadowEraCard>("hand", GameModel.GetHand(0, i)));
				foreach (ShadowEraCard c in GraveyardListDisplay.isShowingGraveYard ? GraveyardListDisplay.displayCard : new List<ShadowEraCard>())
					if (c.ownerSide == side)
						zones.Add(new KeyValuePair<string, ShadowEraCard>("graveyard shown", c));
				foreach (ShadowEraCard c in DeckListDisplay.isShowingDeck ? DeckListDisplay.displayCard : new List<ShadowEraCard>())
					if (c.ownerSide == side)
						zones.Add(new KeyValuePair<string, ShadowEraCard>("deck shown", c));
				foreach (KeyValuePair<string, ShadowEraCard> z in zones) {
					if (z.Value == null || z.Value.gameObject == null)
						continue;
					string name = z.Value.gameObject.name;
					seen[name] = seen.ContainsKey(name) ? seen[name] + 1 : 1;
					cards.Add(new MatchEntry { side = side, zone = z.Key, name = name + (seen[name] > 1 ? " #" + seen[name] : string.Empty), card = z.Value });
				}
			}
			return cards;
		}

		// The object to click or hover: a listed match card, a shown card, or a scene object of that name; null (said) if none.
		static GameObject Named(string name)
		{
			GameObject go = MatchCard(name) ?? FindCard(name) ?? GameObject.Find(name);
			if (go == null)
				Console.WriteLine("No object named " + name);
			return go;
		}

		// The listed match card of that name, or null.
		static GameObject MatchCard(string name)
		{
			MatchEntry found = MatchCards().Find(delegate(MatchEntry e) { return e.name == name; });
			return found != null ? found.card.gameObject : null;
		}
	}
}
