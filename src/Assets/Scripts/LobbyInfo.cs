/*
 * Plain data containers for lobby games, friends, rankings and tournaments, read by the lobby and
 * tournament screens. TournamentInfo keeps its games by key in ListTournamentGame. It answers
 * questions about the local player's current game by scanning them for a waiting game that
 * includes GameManager.Instance.playerId. TourNow holds the tournament the player is currently in,
 * and TournamentInfo's state setter clears it when that tournament is set to finished.
 */
using UnityEngine;

#region Conteiners

public class FriendInfo
{
	public string name;
	public string state;
}

public class UserRankingInfo
{
	public string rank;
	public string division;
	public string league;
}

public class MPGameInfo
{
	public int id;
	public string state;
	public string player1;
	public string rating1;
	public string player2;
	public string rating2;
	public string victor;
	public string created;
	public string needPw;
	public string type;
}

public class TournamentInfo
{
	/// <summary>
	/// Starts as waiting; this initial value does not go through the setter.
	/// </summary>
	private string _state = "waiting";

	public int id;
	public int size;
	public int cursize;
	public int lobby_id;
	public int round;
	public string champion;
	public string matchPass;
	public string chatText;
	public bool isOpponentInProgress;
	public int oppnent_ID;

	public string state
	{
		get
		{
			return _state;
		}
		set
		{
			_state = value;
			// Only the tournament whose id equals tourNow.id can clear tourNow, and only when its
			// state is set to exactly finished.
			if ((GameManager.tourNow.id == id) && (value == "finished"))
			{
				GameManager.tourNow.finishedTour();
			}
		}
	}

	public string type = string.Empty;
	public System.Collections.Generic.List<string> waitList = new System.Collections.Generic.List<string>();

	public string matches = string.Empty;

	public System.Collections.Generic.Dictionary<string, Tournament_Game> ListTournamentGame = new System.Collections.Generic.Dictionary<string, Tournament_Game>();
	/// <summary>
	/// Returns the other player's id from a waiting game that includes the local player, or "0" if
	/// there is none. When several games match, the last one in dictionary order wins.
	/// </summary>
	public string opponentID()
	{
		string opponentId = "0";
		string playerId = GameManager.Instance.playerId;

		foreach (Tournament_Game tgTournament_Game in ListTournamentGame.Values)
		{
			if (tgTournament_Game.state.Contains("waiting") && (tgTournament_Game.Player1_ID == playerId || tgTournament_Game.Player2_ID == playerId))
			{
				if (tgTournament_Game.Player1_ID == playerId)
				{
					opponentId = tgTournament_Game.Player2_ID;
				}
				if (tgTournament_Game.Player2_ID == playerId)
				{
					opponentId = tgTournament_Game.Player1_ID;
				}
			}
		}
		return opponentId;
	}

	public bool checkStartMatches()
	{
		string playerId = GameManager.Instance.playerId;
		// An id of 0, or an empty game table, means there is nothing to check.
		if ((id == 0) || (ListTournamentGame.Count == 0)) return false;
		foreach (Tournament_Game tgTournament_Game in ListTournamentGame.Values)
		{
			// Player ids are numeric strings parsed with int.Parse, which throws on anything else.
			// Here a positive id on the other side counts as an opponent; checkWaitNewGame looks
			// for 0 and checkOppPlayerLosed for a negative value instead.
			if (((tgTournament_Game.Player1_ID == playerId) && (int.Parse(tgTournament_Game.Player2_ID) > 0)) ||
					 ((tgTournament_Game.Player2_ID == playerId) && (int.Parse(tgTournament_Game.Player1_ID) > 0)))
			{
				if (tgTournament_Game.state.Contains("waiting"))
				{
					if (tgTournament_Game.Player1_ID == playerId)
					{
						oppnent_ID = int.Parse(tgTournament_Game.Player2_ID);
					}
					if (tgTournament_Game.Player2_ID == playerId)
					{
						oppnent_ID = int.Parse(tgTournament_Game.Player1_ID);
					}
					// Stops at the first waiting game with a positive opponent, after storing that
					// opponent in oppnent_ID.
					return true;
				}
			}
		}
		return false;
	}

	public bool checkWaitNewGame()
	{
		string playerId = GameManager.Instance.playerId;

		if ((id == 0) || (ListTournamentGame.Count == 0)) return false;

		foreach (Tournament_Game tgTournament_Game in ListTournamentGame.Values)
		{
			if ((tgTournament_Game.Player1_ID == playerId && int.Parse(tgTournament_Game.Player2_ID) == 0) ||
				 (tgTournament_Game.Player2_ID == playerId && int.Parse(tgTournament_Game.Player1_ID) == 0))
			{
				if (tgTournament_Game.state.Contains("waiting"))
				{
					return true;
				}
			}
		}
		return false;
	}

	public bool checkOppPlayerLosed()
	{
		string playerId = GameManager.Instance.playerId;
		if ((id == 0) || (ListTournamentGame.Count == 0)) return false;
		foreach (Tournament_Game tgGame in ListTournamentGame.Values)
		{
			if (((tgGame.Player1_ID == playerId) && (int.Parse(tgGame.Player2_ID) < 0)) ||
					 ((tgGame.Player2_ID == playerId) && (int.Parse(tgGame.Player1_ID) < 0)))
			{
				if (tgGame.state.Contains("waiting"))
				{
					return true;
				}
			}
		}
		return false;
	}
}

public class TournamentCommonInfo
{
	public int id;
	public int size;
	public int cursize;
	public int lobby_id;
	public string host;
	public int round;
	public string state;
	public string champion;
	public string created;
	public string needPw;

	public string type = string.Empty;
}

public class Tournament_Game
{
	public string ratio;
	public string result;
	public int lobby_id;
	public string state;
	/// <summary>
	/// Ids default to "0", which the checks above treat as no opponent yet.
	/// </summary>
	public string Player1_ID = "0";
	public string Player2_ID = "0";
}

public class TourNow
{
	public bool hasTour = false;

	private int _id;

	public int id
	{
		get
		{
			return _id;
		}
		set
		{
			if (_id != value)
			{
				_id = value;
			}
		}
	}

	public string passWord = string.Empty;

	/// <summary>
	/// Unlike finishedTour, also clears GameManager.tid.
	/// </summary>
	public void resetTour()
	{
		hasTour = false;
		_id = 0;
		passWord = string.Empty;

		GameManager.tid = 0;
	}

	public void finishedTour()
	{
		hasTour = false;
		_id = 0;
		passWord = string.Empty;
	}

	/// <summary>
	/// Assigns through the id property, then copies the id into GameManager.tid so both hold the
	/// same tournament.
	/// </summary>
	public void setTour(int id, string passWord)
	{
		hasTour = true;
		this.id = id;
		this.passWord = passWord;
		GameManager.tid = _id;
	}
}
#endregion
