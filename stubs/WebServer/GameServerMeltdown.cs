// Stand-in for the game's web server, meltdown pages: iap.php random4packs (the 4 random booster
// packs a meltdown deck is built from) and lobby.php a=game_mode, in the formats DeckBuilder.cs
// and DraftMode.cs read. The packs are of the first set whatever mix of sets is asked for.
// Creating or joining a meltdown game (lobby.php) costs the Lobby's entry fee, MeltdownFee gold.
using System.Collections.Generic;

namespace ServerStandIns
{
	public partial class GameServerState
	{
		// The meltdown pages (null: another page).
		string Meltdown(PlayerRecord p, string page, Dictionary<string, string> f)
		{
			if (page == "iap.php" && f.ContainsKey("random4packs"))
				return Random4Packs();
			if (page == "lobby.php" && Str(f, "a") == "game_mode") {
				// game_id 0: a meltdown game being built in the lobby; else the game's type.
				LobbyGame g = Game(Int(f, "game_id"));
				return Int(f, "game_id") == 0 ? "meltdown" : g == null ? "KO This game no longer exists." : g.type;
			}
			return null;
		}

		public int MeltdownFee = 200;

		// Takes the meltdown entry fee; null when paid, else the refusal.
		string PayMeltdown(PlayerRecord p)
		{
			if (p.gold < MeltdownFee)
				return "KO Entry cost is " + MeltdownFee + "g; you have " + p.gold + "g.";
			p.gold -= MeltdownFee;
			return null;
		}

		// Four packs joined by '#', each 14 allies and items of the first set (21..60) and its hero last.
		string Random4Packs()
		{
			List<string> packs = new List<string>();
			for (int i = 0; i < 4; i++) {
				List<int> pack = new List<int>();
				for (int j = 0; j < 14; j++)
					pack.Add(21 + random.Next(40));
				pack.Add(1 + random.Next(20));
				packs.Add(Join(pack));
			}
			return string.Join("#", packs.ToArray());
		}
	}
}
