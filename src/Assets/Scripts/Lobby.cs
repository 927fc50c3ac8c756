/*
 * Drives the multiplayer lobby screen with Unity's immediate-mode GUI. Start sets up the music,
 * registers the screen with GameManager and requests the game list, which Update then refreshes
 * every 30 s. OnGUI draws either the match and tournament lists from GameManager.mpGames and
 * GameManager.toursList, or, after Create Game is pressed, a panel for setting up a custom game or
 * tournament. The list view offers join, search, quick game and meltdown actions, with password,
 * search and friend-confirmation dialogs drawn on top; list buttons turn into labels while any
 * dialog is open. The friend and ranking boxes and their dialog callbacks forward to GameManager
 * using the player id taken in Start.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class Lobby : MonoBehaviour {
	
	/// <summary>
	/// Seconds between automatic lobby list requests.
	/// </summary>
	private const float REFRESH_TIME = 30.0f;
	private const float REFRESH_FRIEND_TIME = 30.0f;
	
	private float refreshCountdown = REFRESH_TIME;
	/// <summary>
	/// Set to 3 after adding a friend and to 1 after the other friend actions.
	/// </summary>
	private float refreshFriendListCountDown = REFRESH_FRIEND_TIME;
	/// <summary>
	/// Set once Start Game is pressed and cleared only in Start, so the Cancel and Start Game
	/// buttons stay hidden for the rest of the visit.
	/// </summary>
	private bool	gameStarted = false;
	
	public Vector2 scrollPosition;
	
	public Texture2D  frameTexture;
	
	/// <summary>
	/// Drives a two-pass start. Pressing Start Game sets it to 1, the next OnGUI pass makes it 2
	/// and creates the game, and it then returns to 0.
	/// </summary>
	private int exitCount;
	
	private bool showCreate;
	/// <summary>
	/// Index of the entry whose password is being asked for, into mpGames or toursList depending on
	/// showTournaments.
	/// </summary>
	private int showPWIndex;
	private bool showPW;
	private bool showSearchBox;
	private bool showFriendListBox;
	private bool showTournaments;
	private bool showConfirmWaitingBox;
	
	private Vector2 listFriendScrollPosition = Vector2.zero;	
	
	private string playerId;
	
	private string pw = string.Empty;
	/// <summary>
	/// Game type of the entry being joined with a password, passed on when the password is
	/// submitted.
	/// </summary>
	private string type = "normal";
	private string searchString = string.Empty;
	
	private string friendName = string.Empty;
	private string _friendName = string.Empty;
	
	/// <summary>
	/// Parallel to gameTypeDisplay: index i holds the server type string and its display label, and
	/// choosenGameType indexes both. Indices above 1 are tournaments.
	/// </summary>
	private List<string> gameType		= new List<string>(){"normal","meltdown", "tournament/normal","tournament/meltdown", "tournament/draft"};
	private List<string> gameTypeDisplay = new List<string>(){"normal","meltdown", "constructed tournament","meltdown tournament", "draft tournament"};
	/// <summary>
	/// Index 0 is 8 players and index 1 is 4, matching choosenGameSize and the reward text.
	/// </summary>
	private List<string> gameSize		= new List<string>(){"8", "4"};
	private string tourSizeStr			= "8";
	
	private bool showGameTypeList;
	private bool showGameSizeList;
	private int choosenGameType = 0;
	private int choosenGameSize = 0;
	
	public bool showGameType = false;
	/// <summary>
	/// Either all, or a lower-case type compared against each entry's lowered type, so entry types
	/// match regardless of their case.
	/// </summary>
	public string selectedGameType = "all";
	
    /// <summary>
    /// Runs as a coroutine. The music starts at once, while hiding the header and requesting the
    /// list wait until the next frame after yield return 0.
    /// </summary>
    public IEnumerator Start () {
		gameStarted = false;
		selectedGameType = "all";
		playerId = GameManager.Instance.playerId;
		AudioManager am = AudioManager.Instance;
		am.ClearPlayList();
		am.AddSongToPlayList("Menu2");
		am.AddSongToPlayList("MenuTheme");
		am.Play();
		HeaderMenu header = HeaderMenu.Instance;
		yield return 0;
		header.HideHeader();
		GameManager.LobbyList(searchString);
		// Resets GameManager.mid and the shared exitCount used by Quick Game, so state from a
		// previous visit does not carry over.
		GameManager.screenManagerObject = gameObject;
		GameManager.mid = 0;
		GameManager.exitCount = 0;
		HeaderMenu.ShowHelp(HeaderMenu.HelpID.challenge);
	}
	
	public void	Update() {
		// The automatic refresh pauses while the search box is open, so the list does not change
		// under a search being typed.
		if (!showSearchBox){
			refreshCountdown -= Time.deltaTime;
			if (refreshCountdown <= 0) {
				refreshCountdown = REFRESH_TIME;
				GameManager.LobbyList(searchString);
			}
		}
		
		// Drag-scrolling applies only while the list is on screen, not the create panel or the
		// search box.
		if (!showCreate && !showSearchBox) {
			scrollPosition = GameManager.DragScrollView(scrollPosition);
		}
	}		
	
	public void	OnGUI() {
		// Nothing is drawn while HeaderMenu reports that other GUI must not draw.
		if (!HeaderMenu.CanDrawOtherGUI()) { return; }
		int guiLayerScale = GameManager.GetGUIScale();
		GameManager.GetGUISkin();
		if (!showCreate) {
			GUILayout.BeginArea(new Rect(0, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
			GUILayout.FlexibleSpace();
			if (showTournaments == false) {
				GUILayout.BeginVertical();
				scrollPosition = GUILayout.BeginScrollView(scrollPosition);
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				GUILayout.Label("Player 1", GUILayout.Height(22 * guiLayerScale));
				// Each column is a separate vertical group that loops over the same list with the
				// same filter, so the nth label in every column belongs to the same game.
				for (int i = 0; i < GameManager.mpGames.Count; ++i) {
					if (selectedGameType == "all" || GameManager.mpGames[i].type.ToLower() == selectedGameType) { 
						// The winner's name is drawn green and the colour is set back to white
						// right after, so only that label is tinted.
						if (GameManager.mpGames[i].victor == GameManager.mpGames[i].player1) {
							GUI.color = new Color(0,1,0,1);							
						}
						GUILayout.Label(GameManager.mpGames[i].player1 + " (" + GameManager.mpGames[i].rating1 + ")", GUILayout.Height(22 * guiLayerScale));
						if (GameManager.mpGames[i].victor == GameManager.mpGames[i].player1) {
							GUI.color = new Color(1,1,1,1);							
						}
					}
				}
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				GUILayout.Label("Player 2", GUILayout.Height(22 * guiLayerScale));
				for (int i = 0; i < GameManager.mpGames.Count; ++i) {
					if (selectedGameType == "all" || GameManager.mpGames[i].type.ToLower() == selectedGameType) { 
						// An empty label keeps this column in step with the others when a game has
						// no second player.
						if (GameManager.mpGames[i].player2 == String.Empty) {
							GUILayout.Label(String.Empty, GUILayout.Height(22 * guiLayerScale));
						} else {
							if (GameManager.mpGames[i].victor == GameManager.mpGames[i].player2) {
								GUI.color = new Color(0,1,0,1);
							}
							GUILayout.Label(GameManager.mpGames[i].player2 + " (" + GameManager.mpGames[i].rating2 + ")", GUILayout.Height(22 * guiLayerScale));
							if (GameManager.mpGames[i].victor == GameManager.mpGames[i].player2) {
								GUI.color = new Color(1,1,1,1);
							}
							
						}
					}
				}
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				GUILayout.Label("State", GUILayout.Height(22 * guiLayerScale));
				for (int i = 0; i < GameManager.mpGames.Count; ++i) {
					if (selectedGameType == "all" || GameManager.mpGames[i].type.ToLower() == selectedGameType) { 
						string state = GameManager.mpGames[i].state;
						// A waiting game that needs a password shows as waiting (pw); every other
						// state is shown as the server sent it.
						if (GameManager.mpGames[i].needPw == "1" && 
							GameManager.mpGames[i].state == "waiting") {
							state = "waiting (pw)";
						}
						// While any dialog, message or the type list is open, the state is drawn
						// as a plain label, so clicks cannot reach the list behind it.
						if (showPW == false && showSearchBox == false && showFriendListBox == false &&
							showConfirmWaitingBox == false && HeaderMenu.IsShowingMessage() == false && showGameType == false) {
							if (GUILayout.Button(state, "button_box", GUILayout.Height(22 * guiLayerScale))) {
								// A waiting password game opens the password dialog with this
								// row's index and type. Any other state joins at once with an
								// empty password.
								if (GameManager.mpGames[i].needPw == "1" && 
									GameManager.mpGames[i].state == "waiting") {
									showPWIndex = i;
									showPW = true;
									pw = String.Empty;
									type = GameManager.mpGames[i].type;
								} else {
									GameManager.LobbyJoinGame(i, String.Empty, GameManager.mpGames[i].type);
								}
							}
						} else {
							GUILayout.Label(state, GUILayout.Height(22 * guiLayerScale));
						}
					}
				}
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				
				GUILayout.BeginVertical();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if (GUILayout.Button("Type", "button_box", GUILayout.Height(22 * guiLayerScale))) {
					showGameType = !showGameType;
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				
				// Filter choices for matches. Picking one sets selectedGameType and closes the
				// list.
				string[] typeSelects = {"all", "normal", "meltdown"};
				if (showGameType) {
					for (int i = 0; i < typeSelects.Length; ++i) {
						if (GUILayout.Button(typeSelects[i], "button_box")) {
							selectedGameType = typeSelects[i];
							showGameType = !showGameType;
						}
					}
				}
				
				for (int i = 0; i < GameManager.mpGames.Count; ++i) {
					if (selectedGameType == "all" || GameManager.mpGames[i].type.ToLower() == selectedGameType) { 
						GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						GUILayout.Label(GameManager.mpGames[i].type, GUILayout.Height(22 * guiLayerScale));
						GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
					}
				}
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Created", GUILayout.Height(22 * guiLayerScale));
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				for (int i = 0; i < GameManager.mpGames.Count; ++i) {
					if (selectedGameType == "all" || GameManager.mpGames[i].type.ToLower() == selectedGameType) { 
						GUILayout.BeginHorizontal();
						GUILayout.FlexibleSpace();
						GUILayout.Label(GameManager.mpGames[i].created, GUILayout.Height(22 * guiLayerScale));
						GUILayout.FlexibleSpace();
						GUILayout.EndHorizontal();
					}
				}
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.EndScrollView();
				GUILayout.EndVertical();
			} else {
				GUILayout.BeginVertical();
					scrollPosition = GUILayout.BeginScrollView(scrollPosition);
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					GUILayout.BeginVertical();
					GUILayout.Label("Host");
					// Same column layout as the match list. The host is drawn green when the host
					// is also the champion.
					for (int i = 0; i < GameManager.toursList.Count; ++i) {
						if (selectedGameType == "all" || GameManager.toursList[i].type.ToLower() == selectedGameType) { 
							if (GameManager.toursList[i].champion == GameManager.toursList[i].host) {
								GUI.color = new Color(0,1,0,1);
							}							
							
							GUILayout.Label(GameManager.toursList[i].host, GUILayout.Height(22 * guiLayerScale));
							if (GameManager.toursList[i].champion == GameManager.toursList[i].host) {
								GUI.color = new Color(1,1,1,1);
							}
						}
					}
					GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
					GUILayout.BeginVertical();
					GUILayout.Label("State");
					for (int i = 0; i < GameManager.toursList.Count; ++i) {
						GUILayout.BeginHorizontal();
						if (selectedGameType == "all" || GameManager.toursList[i].type.ToLower() == selectedGameType) { 
							string state = GameManager.toursList[i].state;
							if (GameManager.toursList[i].needPw == "1" && GameManager.toursList[i].state == "waiting") {
								state ="waiting (pw)";
							}
							if (showPW == false && showSearchBox == false && showFriendListBox == false &&
							showConfirmWaitingBox == false && HeaderMenu.IsShowingMessage() == false) {
								if (GUILayout.Button(state, "button_box", GUILayout.Height(22 * guiLayerScale))) {
									if (GameManager.toursList[i].needPw == "1" && GameManager.toursList[i].state == "waiting") {
										showPWIndex = i;
										showPW = true;
										pw = String.Empty;
										type = GameManager.toursList[i].type;
									} else {
										// A tournament that is already playing is joined with the
										// extra true flag, and OnGUI returns at once for this
										// pass.
										if (GameManager.toursList[i].state == "playing") {
											GameManager.LobbyJoinTour(i, String.Empty, GameManager.toursList[i].type, true);
											return;
										} else {
											GameManager.LobbyJoinTour(i, String.Empty, GameManager.toursList[i].type);
										}
									}
								}
							} else {
								GUILayout.Label(state, GUILayout.Height(22 * guiLayerScale));
							}
						}
						GUILayout.EndHorizontal();
					}
					GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
					
					GUILayout.BeginVertical();
					if (GUILayout.Button("Type", "button_box")) {
						showGameType = !showGameType;
					}
					// Filter choices for tournaments, compared with each tournament's lower-cased
					// type.
					string[] typeSelects = {"all", "constructed", "meltdown", "draft"};
					if (showGameType) {
						for (int i = 0; i < typeSelects.Length; ++i) {
							if (GUILayout.Button(typeSelects[i], "button_box")) {
								selectedGameType = typeSelects[i];
								showGameType = !showGameType;
							}
						}
					}
					
					for (int i = 0; i < GameManager.toursList.Count; ++i) {
						if (selectedGameType == "all" || GameManager.toursList[i].type.ToLower() == selectedGameType) { 
							GUILayout.Label(GameManager.toursList[i].type, GUILayout.Height(22 * guiLayerScale));
						}
					}
					GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
					
					GUILayout.BeginVertical();
					GUILayout.Label("Size");
					for (int i = 0; i < GameManager.toursList.Count; ++i) {
						if (selectedGameType == "all" || GameManager.toursList[i].type.ToLower() == selectedGameType) { 
							// Shown as current players over size, for example 3/8.
							GUILayout.Label(GameManager.toursList[i].cursize.ToString() + "/" + GameManager.toursList[i].size.ToString(), GUILayout.Height(22 * guiLayerScale));
						}
					}
					GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
					
					GUILayout.BeginVertical();
					GUILayout.Label("Created");
					for (int i = 0; i < GameManager.toursList.Count; ++i) {
						if (selectedGameType == "all" || GameManager.toursList[i].type.ToLower() == selectedGameType) { 
							GUILayout.Label(GameManager.toursList[i].created, GUILayout.Height(22 * guiLayerScale));
						}
					}
					GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
				GUILayout.EndScrollView();
				GUILayout.EndVertical();
			}
			GUILayout.FlexibleSpace();
			
			// The action row is hidden while a dialog or the type list is open. It is drawn with
			// the new skin, and the skin is switched back afterwards.
			if (showPW == false && showSearchBox == false && showFriendListBox == false && showGameType == false) {
				GameManager.GetNewGUISkin();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				
				if (exitCount == 0 && GUILayout.Button("Search")) {
					showSearchBox = true;
					searchString = string.Empty;
				}
				
				// Opening the create panel clears the password and the three pack counts. From the
				// tournament tab it starts on constructed tournament with 8 players; otherwise it
				// starts on a normal game.
				if (exitCount == 0 && GUILayout.Button("Create Game")) {
					showCreate = true;
					pw = string.Empty;
					GameManager.cotcPacks = 0;
					GameManager.dpPacks = 0;
					GameManager.sfPacks = 0;
					if (showTournaments) {
						choosenGameSize = 0;
						tourSizeStr = gameSize[0];
						choosenGameType = 2;
					} else {
						choosenGameType = 0;
					}
				}
				
				// On narrow screens the buttons wrap: the current row is closed and a second one
				// opened before the remaining buttons.
				if (Screen.width < 650 * guiLayerScale) {
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();
					
				}
				
				if (showTournaments == false) {
					if (GameManager.exitCount == 0 && GUILayout.Button("Meltdown")) {
						GameManager.cotcPacks = 0;
						GameManager.dpPacks = 0;
						GameManager.sfPacks = 0;						
						GameManager.LoadScene("MeltdownSelect");
					} 
					// Quick Game uses the shared GameManager.exitCount. The click sets it to 1,
					// and the next pass makes it 2, which calls LobbyQuickGame once. The count
					// keeps rising after that, so the call is not repeated and the buttons stay
					// hidden until Start resets it.
					if (GameManager.exitCount == 0 && GUILayout.Button("Quick Game")) {
						GameManager.exitCount += 1;
					}
					
					if (GameManager.exitCount != 0) {
						GameManager.exitCount += 1;
						if (GameManager.exitCount == 2) {
							GameManager.LobbyQuickGame();
						}
					}
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GameManager.GetGUISkin();
			}
			
			if (exitCount != 0) {
				GUILayout.Space(46 * guiLayerScale);
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
			
			// The password dialog is drawn as two overlaid areas: the first holds only a 400 by
			// 200 background box, and the second centres the label, field and buttons over it.
			if (showPW) {
				GUILayout.BeginArea(new Rect(0, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Box(string.Empty, GUILayout.Width(400 * guiLayerScale), GUILayout.Height(200 * guiLayerScale));
				
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.EndArea();
				
				GUILayout.BeginArea(new Rect(0, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("This game requires a password.");
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.Space(20);
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Password: ");
				// Naming the field and focusing it on every pass keeps keyboard input in it while
				// the dialog is open. Input is capped at 16 characters.
				GUI.SetNextControlName("TextField");	
				pw = GUILayout.TextField(pw, 16,GUILayout.Width(200 * guiLayerScale));
				GUI.FocusControl("TextField");	
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.Space(20 * guiLayerScale);
				GUILayout.BeginHorizontal();
				GameManager.GetNewGUISkin();
				GUILayout.FlexibleSpace();
				if (GUILayout.Button("Cancel")) {
					pw = string.Empty;
					showPW = false;
				}
				GUILayout.Space(20 * guiLayerScale);
				// Submit closes the dialog and joins the stored row with the typed password, as a
				// tournament or as a game depending on the current tab.
				if (GUILayout.Button("Submit")) {
					showPW = false;
					if (showTournaments) {
						GameManager.LobbyJoinTour(showPWIndex, pw, type);
					} else {
						GameManager.LobbyJoinGame(showPWIndex, pw, type);
					}
				}
				GUILayout.FlexibleSpace();
				GameManager.GetGUISkin();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.EndArea();
			}
			
			// Built the same way as the password dialog. Search closes the box and requests the
			// list filtered by the entered player name, while Cancel clears the name.
			if (showSearchBox) {
				
				GUILayout.BeginArea(new Rect(0, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Box(string.Empty, GUILayout.Width(400 * guiLayerScale), GUILayout.Height(200 * guiLayerScale));
				
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.EndArea();
				
				GUILayout.BeginArea(new Rect(0, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
				GUILayout.BeginVertical();
				GUILayout.FlexibleSpace();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Search for a player's games.");
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.Space(20);
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Player Name: ");
				GUI.SetNextControlName("TextField");	
				searchString = GUILayout.TextField(searchString, 16,GUILayout.Width(200 * guiLayerScale));
				GUI.FocusControl("TextField");	
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.Space(20 * guiLayerScale);
				GUILayout.BeginHorizontal();
				GameManager.GetNewGUISkin();
				GUILayout.FlexibleSpace();
				if (GUILayout.Button("Cancel")) {
					searchString = string.Empty;
					showSearchBox = false;
				}
				GUILayout.Space(20 * guiLayerScale);
				if (GUILayout.Button("Search")) {
					showSearchBox = false;
					GameManager.LobbyList(searchString);
				}
				GUILayout.FlexibleSpace();
				GameManager.GetGUISkin();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.EndVertical();
				GUILayout.EndArea();
			}
			
			Rect r = new Rect(0, 0, 160 * guiLayerScale, 46 * guiLayerScale);
			// The Matches and Tournaments tabs appear only when tournaments are enabled, drawn at
			// fixed positions along the top right. Switching tabs clears the search string.
			if (BuildConfig.enableTournament) {
				r = new Rect(Screen.width - 305 * guiLayerScale, 0, 150 * guiLayerScale, 46 * guiLayerScale);
				if (GUI.Button(r, "Matches")) {
					showTournaments = false;
					searchString = string.Empty;
				}
				r = new Rect(Screen.width - 150 * guiLayerScale, 0, 150 * guiLayerScale, 46 * guiLayerScale);
				if (GUI.Button(r, "Tournaments")) {
					showTournaments = true;
					searchString = string.Empty;
				}
			}
			
			// Drawn last so the friend-request box sits on top of the list.
			if (showConfirmWaitingBox) {
				DrawConfirmWaitingBox();
			}
		} else {
			// Create panel, shown instead of the list while showCreate is set.
			GUILayout.BeginArea(new Rect(0, HeaderMenu.headerHiddenHeight, Screen.width, Screen.height - HeaderMenu.headerHiddenHeight));
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUI.color = HeaderMenu.yellowColor;
			GUILayout.Label("CUSTOM GAME");
			GUI.color = Color.white;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.Space(15 * guiLayerScale);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Set up the game parameters below. All custom games are unranked.");
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
				GUILayout.Label("Game Type: ");
				if (showGameTypeList == false) {
					// The button is always drawn, because Button is evaluated first, but it opens
					// the type list only when tournaments are enabled.
					if (GUILayout.Button(gameTypeDisplay[choosenGameType], "button_box") && BuildConfig.enableTournament) {
						showGameTypeList = true;
					}
					
					// Indices above 1 are tournament types, which also need a player count.
					if (choosenGameType > 1) {
						if (showGameSizeList == false) {
							GUILayout.FlexibleSpace();
							GUILayout.BeginHorizontal();
								GUILayout.BeginVertical();
									GUILayout.Label("Size: ");
								GUILayout.EndVertical();
								GUILayout.Space(10 * guiLayerScale);
								GUILayout.BeginVertical();
									if (GUILayout.Button(gameSize[choosenGameSize] + " players", "button_box")) {
										showGameSizeList = true;
									}
								GUILayout.EndVertical();
							GUILayout.EndHorizontal();
							GUILayout.FlexibleSpace();
						} else if (showGameSizeList) {
							GUILayout.FlexibleSpace();
							GUILayout.BeginHorizontal();
								GUILayout.BeginVertical();
									GUILayout.Label("Size: ");
								GUILayout.EndVertical();
								GUILayout.Space(10 * guiLayerScale);
								GUILayout.BeginVertical();
								// Offers both entries of gameSize. The break stops the loop once
								// one is picked, so the later button is not drawn in that pass.
								for (int i = 0; i < 2; ++i) { 
									if (GUILayout.Button(gameSize[i] + " players", "button_box")) {
										choosenGameSize = i;
										tourSizeStr = gameSize[i];
										showGameSizeList = false;
										Debug.Log("Game size: " + gameSize[i] + "; choosenGameSize: " + choosenGameSize + "; showGameSizeList: " + showGameSizeList);
										break;
									}
								} 
								GUILayout.EndVertical();
							GUILayout.EndHorizontal();
							GUILayout.FlexibleSpace();
							
						}
					}
				} else {
					GUILayout.FlexibleSpace();
					GUILayout.BeginVertical();
						// Without tournaments, only normal and meltdown are offered.
						int endIndex = 2;
						if (BuildConfig.enableTournament) {
							endIndex = gameType.Count;
						}
						for (int i = 0; i < endIndex; ++i) {
							if (GUILayout.Button(gameTypeDisplay[i], "button_box")) {
								choosenGameType = i;
								showGameTypeList = false;
								// Choosing meltdown leaves this panel at once: the pack counts are
								// cleared and MeltdownSelect is loaded.
								if( choosenGameType == 1 ){
									GameManager.cotcPacks = 0;
									GameManager.dpPacks = 0;
									GameManager.sfPacks = 0;
									GameManager.LoadScene("MeltdownSelect");
								} 
								break;
							}
						}
					GUILayout.EndVertical();
					GUILayout.FlexibleSpace();
				}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.Space(15 * guiLayerScale);
				
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if( choosenGameType == 0 ){
				GUILayout.Label("Normal games use your saved deck to play against a live opponent.");
			} else if( choosenGameType == 1 ){
				GUILayout.BeginVertical();
				GUILayout.Label("In a meltdown game, you use the random contents of 4 booster packs to create a 30 card deck with no restrictions. Entry cost is 200g with weekly prizes!");
				GUILayout.FlexibleSpace();
				GUILayout.Label("Choose how many CALL OF THE CRYSTALS, DARK PROPHECIES, and SHATTERED FATES packs you want. Your opponent may have a different choice!");
				
				GUILayout.Space(20 * guiLayerScale);
				GameManager.GetNewGUISkin();
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if (GUILayout.Button("CotC - " +GameManager.cotcPacks+ " packs")) {
					// Each pack button adds one only while the three counts sum to less than 4.
					// With 2 + 1 + 0 one more pack is allowed, and at 4 further clicks do nothing.
					if (GameManager.cotcPacks + GameManager.dpPacks + GameManager.sfPacks < 4) {
						GameManager.cotcPacks ++;
					}
				}
				GUILayout.Space(15 * guiLayerScale);
				if (GUILayout.Button("DP - " + GameManager.dpPacks + " packs")) {
					if (GameManager.cotcPacks + GameManager.dpPacks + GameManager.sfPacks < 4) {
						GameManager.dpPacks ++;
					}
				}
				GUILayout.Space(15 * guiLayerScale);
				if (GUILayout.Button("SF - " + GameManager.sfPacks + " packs")) {
					if (GameManager.cotcPacks + GameManager.dpPacks + GameManager.sfPacks < 4) {
						GameManager.sfPacks ++;
					}
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.Space(10 * guiLayerScale);
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				if (GUILayout.Button("Reset")) {
					GameManager.cotcPacks = 0;
					GameManager.dpPacks = 0;
					GameManager.sfPacks = 0;
				}
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
				GUILayout.FlexibleSpace();
				GameManager.GetGUISkin();
				GUILayout.EndVertical();
				
			} else {
				GUILayout.BeginVertical();
					GUILayout.Label("Enter an automated tournament queue to win fabulous prizes!");
					if (choosenGameType == 2) {
						GUILayout.Label("Constructed tournament - Use your own current saved deck");
						GUILayout.Label("ENTRY FEE: 100sc");
					}
					else if (choosenGameType == 3) {
						GUILayout.Label("Meltdown tournament - 4 booster pack meltdown, keep the cards!");
						GUILayout.Label("ENTRY FEE: 500sc");
					} else if (choosenGameType == 4) {
						GUILayout.Label("Draft tournament - 6 booster pack draft, keep the cards!");
						GUILayout.Label("ENTRY FEE: 700sc");
					}
					// choosenGameSize 1 is the 4-player size, which gets the smaller rewards.
					if (choosenGameSize == 1) {
						GUILayout.Label("REWARDS: 1st - 250sc, 2nd - 100sc");
					}else {
						GUILayout.Label("REWARDS: 1st - 500sc, 2nd - 200sc");
					}
				GUILayout.EndVertical();
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.Space(15 * guiLayerScale);
			
			// Only normal games take a password here. Tournaments are created with whatever pw
			// holds, which Create Game cleared.
			if (choosenGameType == 0) {
				GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Password: ");
				pw = GUILayout.TextField(pw, 16, GUILayout.Width(200 * guiLayerScale));	
				GUILayout.FlexibleSpace();
				GUILayout.EndHorizontal();
			}
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
			if (gameStarted == false){
				GUILayout.FlexibleSpace();
				
				// Meltdown and draft tournaments show a notice in place of the Cancel and Start
				// Game buttons, so they cannot be started from here.
				if ( choosenGameType == 3 ){
					GUILayout.Label("Sorry, Meltdown Tournaments are not enabled in this version.");
				} else if ( choosenGameType == 4 ){
					GUILayout.Label("Sorry, Draft Tournaments are not enabled in this version.");
				} else {
					if (exitCount == 0 && GUILayout.Button("Cancel")) {
						showCreate = false;
					}
					
					GUILayout.FlexibleSpace();
				
					if (exitCount == 0 && GUILayout.Button("Start Game")) {
						exitCount += 1;
						gameStarted = true;
					}
				}
			}
			GUILayout.FlexibleSpace();
			// Second pass after Start Game: exitCount goes from 1 to 2, the chosen game is
			// created, and exitCount returns to 0. Normal games go to LobbyCreateGame. Meltdown
			// stores the password, clears mid and opens the deck builder in meltdown mode.
			// Tournaments call LobbyCreateTournament with the server type string.
			if (exitCount != 0) {
				exitCount += 1;
				if (exitCount == 2) {
					Debug.Log(choosenGameType);
					if (choosenGameType == 0) {
						GameManager.LobbyCreateGame(pw);
					} else if (choosenGameType == 1) {
						GameManager.mpw = pw;
						GameManager.mid = 0;
						GameManager.deckBuilderType = GameManager.DeckBuilderTypeEnum.meltdown;
						GameManager.LoadScene("DeckBuilder");
						
					} else if( choosenGameType > 1 ){
						// Only 4 and 8 are accepted. Any other size shows a message whose OK
						// callback does nothing.
						int tourSize = Int32.Parse(tourSizeStr);
						
						Debug.Log("Tournament game size: " + tourSize);
						if (tourSize != 4 && tourSize != 8) {
							HeaderMenu.ShowMessageOK("Tournament Minimum Size is 4 Players And Maximum Size is 8 Players", new HeaderMenu.CallbackFunction(_Cancel));
						} else {
							GameManager.LobbyCreateTournament(tourSize, gameType[choosenGameType], pw);
						}
					} 
					exitCount = 0;
				}
			}
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
		}
	}
	
	#region Friend Confirmation
	public void DrawConfirmWaitingBox()
	{
		int guiLayerScale = GameManager.GetGUIScale();
		// Centres a 480 by 320 area, scaled by the GUI scale, on the screen.
		GUILayout.BeginArea(new Rect{x = (Screen.width - 480 * guiLayerScale)/2, y = (Screen.height - 320 * guiLayerScale)/2, width = 480 * guiLayerScale, height = 320 * guiLayerScale});
			GUILayout.FlexibleSpace();
			
			// Show string confirm
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
				GUILayout.BeginVertical();
					// The box and button skin alignments are set to centred only for this dialog
					// and restored afterwards, since GUI.skin is shared with all other GUI code.
					TextAnchor tmpAlign = GUI.skin.box.alignment;
					GUI.skin.box.alignment = TextAnchor.MiddleCenter;
					GUILayout.Box("Would you like to accept " + _friendName + "'s friend request?");
					GUI.skin.box.alignment = tmpAlign;
					
					// A negative space pulls the button row 25 pixels up under the question box.
					GUILayout.Space(-25);
					GUILayout.BeginHorizontal();
					GUILayout.FlexibleSpace();		
					tmpAlign = GUI.skin.button.alignment;
					GUI.skin.button.alignment = TextAnchor.MiddleCenter;
					
		GUILayout.BeginHorizontal();		
		// Accept and Deny send the answer for _friendName and close the box; Cancel only closes
		// it.
		if (GUILayout.Button("Accept")) {
			_OkConfirm();
			showConfirmWaitingBox = false;
		}
		// A full-screen rectangle is added to GameManager.buttons after each of the three buttons.
		GameManager.buttons.Add(new Rect(0,0, Screen.width,Screen.height));
		
		GUILayout.FlexibleSpace();
		
		if (GUILayout.Button("Deny")) {
			_CancelConfirm();
			showConfirmWaitingBox = false;
		}
		GUILayout.FlexibleSpace();
		
		GameManager.buttons.Add(new Rect(0,0, Screen.width,Screen.height));			
		
		if (GUILayout.Button("Cancel")) {
			_Cancel();
			showConfirmWaitingBox = false;
		}
		GameManager.buttons.Add(new Rect(0,0, Screen.width,Screen.height));
		
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
					GUI.skin.button.alignment = tmpAlign;
					GUILayout.FlexibleSpace();
					GUILayout.EndHorizontal();
					
				GUILayout.EndVertical();
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
		GUILayout.EndArea();
	}
	#endregion
	
	#region Friend
	/// <summary>
	/// Draws a 250 by 250 friend panel at the top left. It holds a scrolling name column, green for
	/// accepted friends and grey for the rest, beside an action column, with an add field below.
	/// </summary>
	public void DrawFriendsBox() {
		int guiLayerScale = GameManager.GetGUIScale();
		Rect rect = new Rect(0, 40 * guiLayerScale, 250 * guiLayerScale, 250 * guiLayerScale);
		GUI.Box(rect,"");
		
		Rect innerRect = new Rect(rect.x + 10 * guiLayerScale, rect.y + 15 * guiLayerScale, rect.width - 30 * guiLayerScale, rect.height - 20 * guiLayerScale);

		GUILayout.BeginArea(innerRect);
		GUILayout.BeginVertical();
		GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
					GUILayout.Label("Name");
				GUILayout.FlexibleSpace();
				GUILayout.FlexibleSpace();
					GUILayout.Label("Status");
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		listFriendScrollPosition = GUILayout.BeginScrollView(listFriendScrollPosition, GUILayout.Width(innerRect.width - 5), GUILayout.Height(innerRect.height - 70));		
			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
					GUILayout.BeginVertical();
						for (int i = 0; i < GameManager.friends.Count; ++i)
						{
							if (GameManager.friends[i].state == "friend"){
								GUI.color = Color.green;
								GUILayout.Label(GameManager.friends[i].name, GUILayout.Height(22 * guiLayerScale));
							}
							else {
								GUI.color = Color.gray;
								GUILayout.Label(GameManager.friends[i].name, GUILayout.Height(22 * guiLayerScale));
							}
						}
					GUILayout.EndVertical();
				GUILayout.FlexibleSpace();			
				GUILayout.FlexibleSpace();
					GUILayout.BeginVertical();			
						for (int i = 0; i < GameManager.friends.Count; ++i)
						{
							// Accepted friends get Remove. Outgoing requests in waiting state get
							// a Remove that cancels the request. Incoming ones in confirm state
							// get Waiting, which opens the confirmation box.
							if (GameManager.friends[i].name != string.Empty && GameManager.friends[i].state == "friend")
							{
								GUILayout.BeginHorizontal();
									GUI.color = Color.white;
									if (GUILayout.Button("Remove", "button_box", GUILayout.Height(22 * guiLayerScale)))
									{
										_friendName = GameManager.friends[i].name;
										// The name is stored in _friendName first because the OK
										// callback reads it later, once the message is answered.
										HeaderMenu.ShowMessageOKCancel("Do you want to remove " +_friendName+ " from your friends list?", new HeaderMenu.CallbackFunction(_OkRemove), new HeaderMenu.CallbackFunction(_Cancel));
									}					
								GUILayout.EndHorizontal();
							}
							else if (GameManager.friends[i].name != string.Empty && GameManager.friends[i].state == "waiting")
							{
								GUILayout.BeginHorizontal();
									GUI.color = Color.white;
									if (GUILayout.Button("Remove", "button_box", GUILayout.Height(22 * guiLayerScale)))
									{
										_friendName = GameManager.friends[i].name;
										HeaderMenu.ShowMessageOKCancel("Do you want to cancel the request to " + _friendName + "?", new HeaderMenu.CallbackFunction(_OkCancel), new HeaderMenu.CallbackFunction(_Cancel));
									}					
								GUILayout.EndHorizontal();						
							}
							else if (GameManager.friends[i].state == "confirm") 
							{
								GUILayout.BeginHorizontal();
									GUI.color = Color.white;
									if (GUILayout.Button("Waiting", "button_box", GUILayout.Height(22 * guiLayerScale)))
									{									
										_friendName = GameManager.friends[i].name;
										showConfirmWaitingBox = true;
									}					
								GUILayout.EndHorizontal();												
							}
						}		
					GUILayout.EndVertical();
				GUILayout.FlexibleSpace();			
			GUILayout.EndHorizontal();
		GUILayout.EndScrollView();
		GUILayout.FlexibleSpace();
		GUILayout.FlexibleSpace();
		GUILayout.BeginVertical();
			GUILayout.BeginHorizontal();
				Rect widgetRect;				
				// add input box
				widgetRect = new Rect();
				widgetRect.width = 120 * guiLayerScale;
				widgetRect.height = 25 * guiLayerScale;
				widgetRect.x = 10 * guiLayerScale;
				widgetRect.y = rect.height - 65 * guiLayerScale;
				friendName = GUI.TextField(widgetRect, friendName, 128);
				
				// add button
				widgetRect.width = 85 * guiLayerScale;
				widgetRect.height = 25 * guiLayerScale;
				widgetRect.x = 135 * guiLayerScale;
				widgetRect.y = rect.height - 65 * guiLayerScale;
				
				if (GUI.Button(widgetRect, "Add", "button_box"))
				{
					// Adds the typed name only if it is not already in GameManager.friends, by
					// exact match. A duplicate is ignored without any message.
					bool find = false;
					for (int i = 0; i < GameManager.friends.Count; ++i)
					{
						Debug.Log(GameManager.friends[i].name);
						if (friendName == GameManager.friends[i].name)
						{						
							find = true;
							break;
						}						
					}
					
					if (!find)
					{
						AddFriend(friendName);
						refreshFriendListCountDown = 3;
					}
					// Drawing the field again with an empty string clears what was typed.
					friendName = GUI.TextField(widgetRect,string.Empty, 128);
				}
			GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	#endregion
	
	#region Ranking
	public void DrawUserRankingBox()
	{
		int guiLayerScale = GameManager.GetGUIScale();
		// Positions scale against a 760 by 620 layout. On a 1520-wide screen s1 is 2, so the box
		// sits at x = 1520 - 1510 = 10 and is 500 wide.
		float s1 = Screen.width / 760.0f;
		float s2 = Screen.height / 620.0f;
		Rect rect = new Rect(Screen.width - 755.0f * s1, 70.0f * s2, 250 * s1, 150 * s2);
		GUI.Box(rect,"");
		
		Rect innerRect = new Rect(rect.x + 10 * s1, rect.y + 15 * s2, rect.width - 30 * s1, rect.height - 20 * s2);

		GUILayout.BeginArea(innerRect);
		GUILayout.BeginVertical();

		GUILayout.Space(15);


		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("Rank: ",GUILayout.Height(20 * guiLayerScale));
		GUILayout.FlexibleSpace();
		GUILayout.Label(GameManager.rankingInfo.rank,GUILayout.Height(20 * guiLayerScale));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.Space(5);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("Division: ", GUILayout.Height(20 * guiLayerScale));
		GUILayout.FlexibleSpace();
		GUILayout.Label(GameManager.rankingInfo.division,GUILayout.Height(20 * guiLayerScale));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.Space(5);
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("League: ",GUILayout.Height(20 * guiLayerScale));
		GUILayout.FlexibleSpace();
		GUILayout.Label(GameManager.rankingInfo.league,GUILayout.Height(20 * guiLayerScale));
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
	#endregion
	
	#region Dialog
	private void _OkRemove()
	{	
		RemoveFriend(_friendName);
		// Each dialog callback acts on the name saved in _friendName when its dialog was opened.
		refreshFriendListCountDown = 1;
	}
	
	private void _OkCancel()
	{	
		CancelFriend(_friendName);
		refreshFriendListCountDown = 1;
	}
	
	private void _OkConfirm() {
		AcceptFriend(_friendName);
		refreshFriendListCountDown = 1;
	}
	
	private void _CancelConfirm() {
		DenyFriend(_friendName);
		refreshFriendListCountDown = 1;
	}
	
	/// <summary>
	/// Does nothing; used where a dialog needs a callback that only closes it.
	/// </summary>
	private void _Cancel()
	{
	}
	#endregion
	
	/// <summary>
	/// These wrappers pass the player id captured in Start, so they rely on Start having run.
	/// </summary>
	protected void GetFriendsList()
	{
		GameManager.LoadAllFriend(playerId);			
	}
		
	protected void AddFriend(string _friendName)
	{
		GameManager.AddFriend(playerId, _friendName);
	}
	
	protected void AcceptFriend(string fName)
	{
		GameManager.AcceptFriend(playerId, fName);			
	}
	
	protected void DenyFriend(string fName)
	{
		GameManager.DenyFriend(playerId, fName);			
	}

	protected void CancelFriend(string fName)
	{
		GameManager.CancelFriend(playerId, fName);			
	}
	
	protected void RemoveFriend(string fName)
	{
		GameManager.RemoveFriend(playerId, fName);			
	}
}
