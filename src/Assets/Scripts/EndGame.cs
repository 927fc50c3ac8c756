/*
 * Runs on the victory, defeat and draw result scenes. On Start it disconnects SmartFox if
 * connected, reports the result to GameManager according to the scene name, and queues matching
 * music. Update then counts down a timer, set to 4 s for tournament games or to 0.3 s by Close.
 * When it expires it loads Tournaments, Lobby or WorldMap depending on GameManager.mid and tid.
 */
using UnityEngine;

public class EndGame : MonoBehaviour
{
	float loadingCountdown;

	public EndGame()
	{

	}

	public void Close()
	{
		loadingCountdown = 0.3f;
	}

	public void Start()
	{
        if (GameManager.Instance.smartFox.IsConnected)
        {
            GameManager.SFSDisconnectGracefully();
        }
        
		if (GameManager.tournamentInfo.id > 0)
		{
			loadingCountdown = 4;
		}
		AudioManager audioManager = AudioManager.Instance;
		audioManager.ClearPlayList();
		HeaderMenu.Instance.HideHeader();
		if (Application.loadedLevelName.ToLower() == "victory")
		{
			GameManager.EndGameVictory();
			audioManager.AddSongToPlayList("Victory");
		}
		else if (Application.loadedLevelName.ToLower() == "defeat")
		{
			GameManager.EndGameLoss();
			audioManager.AddSongToPlayList("Failure");
		}
		else if (Application.loadedLevelName.ToLower() == "draw")
		{
			GameManager.EndGameDraw();
			audioManager.AddSongToPlayList("Failure");
		}
		audioManager.Play();
	}

	public void Update()
	{
		// A countdown of zero, which is the default when neither Close nor a tournament set it,
		// leaves the scene in place.
		if (loadingCountdown > 0)
		{
			loadingCountdown -= Time.deltaTime;
			if (loadingCountdown <= 0)
			{
				if (GameManager.mid != 0)
				{
					if (BuildConfig.enableTournament && GameManager.tid != 0)
					{
						Tournament.isStartMatch = false;
						GameManager.tourNow.hasTour = true;
						GameManager.LoadScene("Tournaments");
					}
					else
					{
						GameManager.LoadScene("Lobby");
					}
				}
				else
				{
					GameManager.LoadScene("WorldMap");
				}
			}
		}
	}
}
