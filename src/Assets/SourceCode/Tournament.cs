/*
 * Shows a tournament's waiting room and, once play begins, its bracket, using data polled from
 * GameManager.tournamentInfo. Start waits until the tournament size is known and renames the
 * object "TourObject". It then lets Update poll the server through a coroutine that runs one at a
 * time and copies the wait list, chat text and readiness flags into fields. OnGUI hands off to the
 * waiting room or the bracket depending on the static currentFrame, which Update moves from
 * waiting to hierachy once the state reports playing or finished. The bracket view ends with the
 * Start Match button, which sends the match request once until isStartMatch is reset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Tournament : MonoBehaviour 
{
	
	/// <summary>
	/// Refreshed from GameManager.GetGUIScale on every OnGUI pass and multiplied into the sizes and
	/// offsets of the waiting room and the Start Match button.
	/// </summary>
	int guiScale = 1;
	
	/// <summary>
	/// Names of joined players in server order, parsed from the server wait list; index 0 is the
	/// player who gets the START button.
	/// </summary>
	List<string> waitList = new List<string>();
	
	/// <summary>
	/// True while a _UpdateTournament cycle is running; UpdateTournament checks it, so the
	/// per-frame calls from Update start a new poll only after the previous one clears it.
	/// </summary>
	bool waitListChecking = false;
	string playerName = string.Empty;
	string text = string.Empty;
	public Vector2 chatScrollPosition;
	/// <summary>
	/// Lets START be pressed once; cleared on press and set back by Start and resetStartTour.
	/// </summary>
	public bool notStarted = true;
	
	string chatText = string.Empty;
	string lastChat = string.Empty;
	
	/// <summary>
	/// Set while the mouse is over the chat view, which stops the per-frame auto scroll so older
	/// lines can be read.
	/// </summary>
	bool mouseOverScrollView = false;
	/// <summary>
	/// Set by the poll when the chat text changed; the next repaint with the mouse outside the view
	/// uses it to resume auto scrolling.
	/// </summary>
	bool newChatAvailable = false;
	int curRoundExtraInfo = 0;
	float delayUpdateToServer = 0;
	Texture cupTexture;
	
	/// <summary>
	/// Copied from checkStartMatches on each poll; it gates the Start Match button.
	/// </summary>
	bool isOpponentReady = false;
	/// <summary>
	/// Copied from checkWaitNewGame on each poll; it shows the "Opponent Is Not Ready" box in the
	/// bracket view.
	/// </summary>
	bool isWaitForNextGame = false;
	
	public float timeForOpponentToJoin = 180;
	
	/// <summary>
	/// Static and read by both views: WaitRoom draws only when it is not hierachy, and
	/// TournamentTree only when it is not waiting.
	/// </summary>
	public static TournamentFrame currentFrame = TournamentFrame.waiting; 
	
	/// <summary>
	/// Finds the component by the name Start gives its object, so it works only after Start has
	/// renamed it; it re-enables START and returns to the waiting room.
	/// </summary>
	public static void resetStartTour(){
		GameObject.Find("TourObject").GetComponent<Tournament>().notStarted = true;
		currentFrame = TournamentFrame.waiting;
	}
	
	/// <summary>
	/// Runs as a coroutine: the tournament size must be nonzero before the player name, header and
	/// first poll are set up, and Update does nothing until startUpdate is set at the end.
	/// </summary>
	IEnumerator Start() {
		
		GameManager.isTourObserving = true;
		
		isWaitForNextGame = false;
		
        notStarted = true;
		
		yield return StartCoroutine(GetFirstTourInfo());
		
		playerName = GameManager.Instance.playerName;
		
		HeaderMenu header = HeaderMenu.Instance;
		
		yield return 0;
		
		header.HideHeader();
		
		// resetStartTour looks this object up by this name.
		gameObject.name = "TourObject";
		
		UpdateTournament(false); // start server connection
		
		startUpdate = true;
		
		// isStartMatch is static, so a value left from an earlier tournament is cleared here to
		// let Start Match show again.
		isStartMatch = false;
	}
	
	/// <summary>
	/// Requests the tournament info and checks every half second until size is nonzero; while it
	/// stays zero, Start never continues.
	/// </summary>
	IEnumerator GetFirstTourInfo()
	{
		GameManager.TournamentUpdate(false);
		// wait until tournament info is fully loaded.
		while(GameManager.tournamentInfo.size == 0) //until we get the size of the tournament and populate the player names
		{
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	/// <summary>
	/// Holds Update back until Start has finished its setup.
	/// </summary>
	bool startUpdate = false;
	
	void Update ()
	{
		
		if(!startUpdate)
			return;
		
		// Called every frame, but it returns at once while a poll coroutine is running.
		UpdateTournament(false);
		
		if(delayUpdateToServer > 0){
			delayUpdateToServer -= Time.deltaTime;
			if(delayUpdateToServer <= 0){
				delayUpdateToServer = 0;
				GameManager.EndGameVictory();	
			}
		}
		
		// Both checks test the state text by substring, so a tournament already playing or
		// finished when joined goes straight to the bracket.
		if(currentFrame == TournamentFrame.waiting){
			// waiting for opponent.
			if(GameManager.tournamentInfo.state.Contains("finished")){
				currentFrame = TournamentFrame.hierachy;
			}
			
			if(GameManager.tournamentInfo.state.Contains("playing")){
				currentFrame = TournamentFrame.hierachy;
				
			}
			
			
			// For every type but normal this is started each frame, yet the coroutine's own flag
			// limits the deck check to one request per three seconds.
			if(!GameManager.tournamentInfo.type.Contains("normal"))
				StartCoroutine(checkStartDarftOrMeltdowTour());
			
			
		}
		
	}
	
	
	bool isCheckingStartDarftOrMeltdowTour = false;
	IEnumerator checkStartDarftOrMeltdowTour(){
		if(isCheckingStartDarftOrMeltdowTour)
				yield break;
			
			isCheckingStartDarftOrMeltdowTour = true;
			
			GameManager.CheckStartDarftTourDeck(GameManager.tid);
			
			
			yield return new WaitForSeconds(3f);
			
			isCheckingStartDarftOrMeltdowTour = false;
	}
	
	void OnGUI ()
	{
		// Read before both views so they draw at the current scale.
		guiScale = GameManager.GetGUIScale();
		
		GameManager.GetGUISkin();
		
		WaitRoom();
		
		TournamentTree();
	}
	
	
	// Waiting room: joined players, tournament info, rules and chat.
	void WaitRoom(){
		
		// The waiting room is skipped once the bracket is showing.
		if(currentFrame == TournamentFrame.hierachy){ return; }
		string content = string.Empty;
		GUILayout.BeginArea(new Rect(50 * guiScale, HeaderMenu.headerHiddenHeight, Screen.width - 20 * guiScale, Screen.height - HeaderMenu.headerHiddenHeight));
		
		GUILayout.BeginHorizontal();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginVertical();
		
		// Even indices fill the left column and odd ones the right, so with size 8 the left shows
		// players 1, 3, 5, 7; a slot shows the joined name once waitList reaches that index,
		// otherwise a numbered waiting placeholder.
		for(int i=0; i < GameManager.tournamentInfo.size; i+=2){
			content = "Player " + (i+1) + "\nWaiting...";
			if(waitList.Count > i){//waiting list should be empty when it starts.
				content = waitList[i] + "\nReady";
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.Box(content, GUI.skin.textField, GUILayout.Width(110 * guiScale));
		}
		
		GUILayout.EndVertical();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginVertical();
		
		for(int i=1; i < GameManager.tournamentInfo.size; i+=2){
			content = "Player " + (i+1) + "\nWaiting...";
			if(waitList.Count > i){
				content = waitList[i] + "\nReady";
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.Box(content, GUI.skin.textField, GUILayout.Width(110 * guiScale));
		}
		GUILayout.EndVertical();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginVertical();
		
		content = "Tournament\n"+ 
			"Size: " + GameManager.tournamentInfo.size+ "\n"+ 
			"Type: "  + GameManager.tournamentInfo.type.ToUpper();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.Box(content, GUI.skin.textField);
		
		GUILayout.FlexibleSpace();
		
		
		
		// START appears only for the first joined player, only when the list is full, and only
		// until pressed; pressing clears notStarted so the start is not sent twice.
		if(waitList.Count>0){			
			if(waitList[0] == GameManager.Instance.playerName){
				// start button for the first person to join
				if(waitList.Count == GameManager.tournamentInfo.size)
				if(notStarted){
				if(GUILayout.Button("START"))
				{
					notStarted = false;
					GameManager.LobbyStartTournament();
				}
				}
			}
		}
		
		
		if(GUILayout.Button("LEAVE")){
			GameManager.TournamentLeave();
		}
		
		GUILayout.EndVertical(); // button
		
		GUILayout.FlexibleSpace();
		
		GUILayout.EndHorizontal(); // whole thing
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginVertical(); // rules and chat box
		
		// Type is matched by lower-cased substring in the order normal, meltdown, draft; a type
		// matching none shows no rules line.
		if(GameManager.tournamentInfo.type.ToLower().Contains("normal")){
			GUILayout.Label("Constructed tournament - Use your own current saved deck");
			GUILayout.Label("ENTRY FEE: 100sc");
		}else
			
		if(GameManager.tournamentInfo.type.ToLower().Contains("meltdown")){
			GUILayout.Label("Meltdown tournament - 4 booster pack meltdown, keep the cards!");
			GUILayout.Label("ENTRY FEE: 500sc");
		}else
			
		if(GameManager.tournamentInfo.type.ToLower().Contains("draft")){
			GUILayout.Label("Draft tournament - 6 booster pack draft, keep the cards!");
			GUILayout.Label("ENTRY FEE: 700sc");
		}
		
		// Only size 4 gets the smaller reward text; every other size shows the larger one.
		if(GameManager.tournamentInfo.size == 4){
			GUILayout.Label("REWARDS: 1st - 250sc, 2nd - 100sc");	
		}else{
			GUILayout.Label("REWARDS: 1st - 500sc, 2nd - 200sc");
		}
		
		GUILayout.EndVertical();
		
		GUILayout.FlexibleSpace();
		
		// Chat box here
		GUILayout.BeginVertical();
		
		GUILayout.FlexibleSpace();
		
		chatScrollPosition = GUILayout.BeginScrollView(chatScrollPosition, GUI.skin.textField, GUILayout.Height(80 * guiScale));
				
		// Pushing y down by 100 on every pass keeps the view moving to the newest line; this is
		// skipped while the mouse is over it.
		if(!mouseOverScrollView)
			chatScrollPosition.y += 100;
		
		GUILayout.BeginVertical();
		if(chatText != null && chatText.Length > 0){
			
			// seems faster than string builder
			string[] temp = chatText.Split(new char[]{'#'});
			
			for(int i=0; i < temp.Length; i++){
				
				GUILayout.BeginHorizontal();
				
				string chatContent = temp[i];
				string userName = chatContent.Split(new char[]{' '})[0];	
				if(userName.Contains("(System)")){
					GUILayoutLabelColor(chatContent, Color.yellow);
				}
				else
				{
				GUILayoutLabelColor(userName, Color.cyan);
				GUILayout.Label(chatContent.Remove(0, userName.Length));
				
				GUILayout.FlexibleSpace();
				}
				GUILayout.EndHorizontal();
			}
			
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndScrollView();//chat box
		
		// GetLastRect gives the scroll view's real rectangle only on Repaint, so the hover test
		// runs there; auto scroll turns back on only when the mouse is outside and new chat has
		// arrived, not merely when the mouse leaves.
		if(Event.current.type == EventType.Repaint){
			if(GUILayoutUtility.GetLastRect().Contains(Event.current.mousePosition)){
				mouseOverScrollView = true;
			}
			else if(newChatAvailable){
				mouseOverScrollView = false;	
				newChatAvailable = false;
			}
		}
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();
		
		text = GUILayout.TextArea(text, GUILayout.Width(Screen.width*4/5 - 40 * guiScale ));
		// use \n for sending
		if(GUILayout.Button("Send", "bottom") || text.Contains("\n"))
		{			
			text = text.Replace("\n", string.Empty);
			
			if(text != string.Empty){
				GameManager.TournamentChat(text);
				text = string.Empty;
				// Clearing the poll flag lets the next Update start a new poll at once so the sent
				// line shows up sooner, even while the earlier poll coroutine is still waiting.
				waitListChecking = false;
				mouseOverScrollView = false;
			}
		}
		
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.EndVertical();
		
		GUILayout.EndArea();
		
		
	}
	
	/// <summary>
	/// Sets the content color for this one label and restores the previous color, so later controls
	/// keep theirs.
	/// </summary>
	void GUILayoutLabelColor(string content, Color color){
		Color original = GUI.contentColor;
		GUI.contentColor = color;
		GUILayout.Label(content);
		
		GUI.contentColor = original;
	}
	
	/// <summary>
	/// Does nothing while a poll is in progress; isPingOnly is passed through to
	/// GameManager.TournamentUpdate.
	/// </summary>
	void UpdateTournament(bool isPingOnly){
		
		if(waitListChecking)
			return;
		
		StartCoroutine(_UpdateTournament(isPingOnly));
	}
	
	/// <summary>
	/// One poll cycle sends the request, waits two seconds for the reply, and then copies the
	/// results; with the later half-second and five-second waits, a cycle holds the flag for about
	/// 7.5 seconds.
	/// </summary>
	IEnumerator _UpdateTournament(bool isPingOnly){
		
		waitListChecking = true;
		
		GameManager.TournamentUpdate(isPingOnly);
		
		yield return new WaitForSeconds(2.0f); // just syncing with server.
		
		//Populate Wait list
		if(GameManager.tournamentInfo.waitList.Count > 0){
			waitList.Clear();
			for (int i = 0; i < GameManager.tournamentInfo.waitList.Count ; i++){
				string[] info = GameManager.tournamentInfo.waitList[i].Split(new char[]{':'});
				if(info.Length > 1){
					waitList.Add(info[1]); // username
				}
			}
		}
		
		//Check for chat update
		lastChat = chatText;
		chatText = GameManager.tournamentInfo.chatText;
		if(lastChat != chatText){
			newChatAvailable = true;
		}
		
		
		// Check if opponent is ready to play
		if(GameManager.tournamentInfo.checkStartMatches()){
			isOpponentReady = true;
		}else
			isOpponentReady = false;
		
		
		yield return new WaitForSeconds(0.5f);// seconds delay before next info comes.
		
		// Check if opponent is ready for the next match or just keep waiting
		if(GameManager.tournamentInfo.checkWaitNewGame()){
			isWaitForNextGame = true;
			Debug.LogError(isWaitForNextGame);
		}
		else 
			isWaitForNextGame = false;
		
		yield return new WaitForSeconds(5.0f);// seconds delay betwwen retry
		
		// Only now can UpdateTournament start the next poll.
		waitListChecking = false; // done with update. request new update
	}
	
	string GetInfoDetail(string infoStr, int index){
		string[] data = infoStr.Split(new char[]{':'});
		
		if(data.Length > index){
			return data[index];
		}
		return string.Empty;
	}
	
	
	// Tournament Tree Area //
	
	int ConfirmationBox(string message, string[] buttonList)
	{
		int myReturn = 0;
	
		Rect windownRect = new Rect( (Screen.width - 400 * guiScale) / 2, (Screen.height - 400 * guiScale)/2, 400 * guiScale, 400 * guiScale);
		
		GUILayout.BeginArea(windownRect);
	
			GUILayout.FlexibleSpace();
	
		GUILayout.BeginVertical();
			TextAnchor oldAlign = GUI.skin.box.alignment;
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			GUILayout.Box(message);
			GUI.skin.box.alignment = oldAlign;
			
			GUILayout.Space(-25);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();

			oldAlign = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;
			
			for (int i = 0; i < buttonList.Length; i++) 
			{
				if(GUILayout.Button(buttonList[i]))
				{
					myReturn = i + 1;
				}
				
				if(i < buttonList.Length -1)
					GUILayout.FlexibleSpace();
			}
			
			GUI.skin.button.alignment = oldAlign;
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			
			GUILayout.FlexibleSpace();
			
		GUILayout.EndArea();
		
		return myReturn;
	}
	
	/// <summary>
	/// Bracket sizes in unscaled units; each is multiplied by the GUI scale where used.
	/// </summary>
	public int PlayerWidth = 100;
	public int PlayerHeight = 30;
	public int MatchDistance = 50;
	/// <summary>
	/// Overwritten from the tournament info on every bracket draw.
	/// </summary>
	public int Size = 0;
	/// <summary>
	/// Static so a started match is not requested twice; Start resets it.
	/// </summary>
	public static bool isStartMatch = false;
	
	// Draws the bracket: player names per round (thicker lines for players who advanced) and the match ratios.
	void TournamentTree(){
		// Nothing is drawn in the waiting frame or before any match data has arrived.
		if(currentFrame == TournamentFrame.waiting || GameManager.tournamentInfo.matches == string.Empty){
			return;
		}
		
		int gui = GameManager.GetGUIScale();
		
		// Games keyed by the two players' ids joined together, as looked up below.
		Dictionary<string, Tournament_Game> rounds = GameManager.tournamentInfo.ListTournamentGame;
		
		Size = GameManager.tournamentInfo.size;
		// In each '#'-separated game longer than four characters, fields 1 and 3 are the player
		// ids and fields 2 and 4 their names, so "0:7:ann:9:ben" adds ann and ben to p1 and 7 and
		// 9 to p2.
		string[] M = GameManager.tournamentInfo.matches.Split(new char[]{'#'});
			
		// p1 holds names and p2 ids in bracket order: the first Size entries are round-one slots,
		// the next Size/2 are round-two slots, and so on.
		List<string> p1 = new List<string>();
		List<string> p2 = new List<string>();
		
		for(int i=0; i < M.Length; i++) 
		{
			if(M[i].Length > 4){
				string[] g = M[i].Split(new char[]{':'});
				p1.Add(g[2]);
				p1.Add(g[4]);
				p2.Add(g[1]);
				p2.Add(g[3]);
			}
			if(M[i].Length == 3){ // this is a bye. 
				string[] g = M[i].Split(new char[]{':'});
				p1.Add(g[2]);
				p1.Add(string.Empty);
				p2.Add(g[1]);
				p2.Add("0");
			}
		}
		
		// Pads to 14 slots, the 8 + 4 + 2 of an eight-player bracket, with empty names and id "0",
		// so later rounds can be indexed before their games exist; lists already at 14 or more are
		// left as they are.
		int blankSpaceCount = 14 - p1.Count;
		for(int i = 0; i < blankSpaceCount ; i++){
			p1.Add(string.Empty);
			p2.Add("0");
		}
		
		int left = 10 * gui;
		// Vertical spacing of round-one slots; each later round doubles it.
		int jump = Screen.height / Size;
		
		// Even slots draw a line right from the name box and then down half a jump, meeting the
		// odd slot below, then right toward the next round; the scores and the observe button sit
		// at that meeting point.
		for(int i=0; i < Size ; i+=2){
			// add playername
			Rect namePlay1 = new Rect(left, i * jump + PlayerHeight * gui / 2, PlayerWidth * gui, PlayerHeight * gui);
			GUI.Box(namePlay1, p1[i], GUI.skin.textField);
			
			bool nextSkip = false;
			// find out the next round person is still here. if he is here draw thicker.
			for(int j=i+1; j<p1.Count; j++){
				if(p1[j] == p1[i]){
					nextSkip = true;
					break;
				}
			}
			
			float thick = 1.0f;
			if(nextSkip)
				thick = 4.0f;
			
			Vector2 p2bottom = new Vector2(left + PlayerWidth * gui, i * jump + PlayerHeight * gui/2 + PlayerHeight * gui / 2);
			Vector2 p2mid = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, i * jump + PlayerHeight * gui/2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom, p2mid, thick);
			
			p2bottom = p2mid;
			p2mid = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, i * jump + PlayerHeight * gui/2 + jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom, p2mid, thick);
			
			
			
			
			int match_lobbyID = 0;
			string match_State = string.Empty;
			
			// The key joins the two ids, e.g. "7" + "9" = "79"; the ratio is split on ':', with
			// its first part shown above the meeting point and its second below, and 0 for both
			// when no game exists.
			if( rounds.ContainsKey(p2[i] + p2[i+1]) ){// if that round game is there
				
				Tournament_Game match = rounds[ p2[i] + p2[i+1] ];
				
				GUI.Label(new Rect(p2mid.x + 5 * gui, p2mid.y - 20 * gui, 30 * gui, 20 * gui), match.ratio.Split(new char[]{':'})[0]);
				GUI.Label(new Rect(p2mid.x + 5 * gui, p2mid.y + 5 * gui, 30 * gui, 20 * gui), match.ratio.Split(new char[]{':'})[1]);
				match_lobbyID = match.lobby_id;
				match_State = match.state;
				
			}else{// if nothing is there 
				GUI.Label(new Rect(p2mid.x + 5 * gui, p2mid.y - 20 * gui, 30 * gui, 20 * gui), "0");
				GUI.Label(new Rect(p2mid.x + 5 * gui, p2mid.y + 5 * gui, 30 * gui, 20 * gui), "0");
			}
			
			// observer button
			if(match_lobbyID != 0 && match_State == "playing")
			if(GUI.Button(new Rect(p2mid.x - 100 * gui, p2mid.y - 15 * gui, 100 * gui, 30 * gui),"Playing" , GUI.skin.GetStyle("button_box")))
			{
				
				GameManager.Instance.LobbyJoinGameByLobbyID(match_lobbyID, GameManager.tournamentInfo.matchPass);
			}
			
			p2bottom = p2mid;
			p2mid = new Vector2(left + PlayerWidth * gui + MatchDistance * gui + MatchDistance * gui, i * jump + PlayerHeight * gui/2 + jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom, p2mid, thick);
			
		}
		
		// Odd slots mirror the even ones, going up half a jump to meet the slot above.
		for(int i=1; i < Size; i+=2){
			Rect namePlay1E = new Rect(left, i * jump + PlayerHeight * gui / 2, PlayerWidth * gui, PlayerHeight * gui);
			GUI.Box(namePlay1E, p1[i], GUI.skin.textField);
			
			bool nextSkip = false;
			
			for(int j=i+1; j<p1.Count; j++){
				if(p1[j] == p1[i]){
					nextSkip = true;
					break;
				}
			}
			
			float thick = 1.0f;
			if(nextSkip)
				thick = 4.0f; 
						
			Vector2 p2bottomE = new Vector2(left + PlayerWidth * gui, i * jump + PlayerHeight * gui/2 + PlayerHeight * gui / 2);
			Vector2 p2midE = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, i * jump + PlayerHeight * gui/2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottomE, p2midE, thick);
			
			p2bottomE = p2midE;
			p2midE = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, i * jump + PlayerHeight * gui/2 - jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottomE, p2midE, thick);
			
			p2bottomE = p2midE;
			p2midE = new Vector2(left + PlayerWidth * gui + MatchDistance * gui + MatchDistance * gui, i * jump + PlayerHeight * gui/2 - jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottomE, p2midE, thick);
		}
		
		// remove first name which we already drew in the first round above
		for(int i=0; i<Size; i++){
			p1.RemoveAt(0);
			p2.RemoveAt(0);
		}
		
		// Each round moves right by one name box plus two match distances and doubles the spacing.
		left = left + PlayerWidth * gui + MatchDistance * gui * 2;
		jump = jump * 2;
		int round = Size / 2;
		
		// second round
		for(int i=1; i<=round; i+=2){
			int height = i * jump + PlayerHeight * gui/2 - jump / 2 - jump / 4;
			Rect namePlay2 = new Rect(left, height, PlayerWidth * gui, PlayerHeight * gui);
			if(p1[i-1] != string.Empty){
				GUI.Box(namePlay2, p1[i-1], GUI.skin.textField);
			}else{
				GUI.Box(namePlay2, "Waiting ...", GUI.skin.textField);
			}
			
			bool nextSkip = false;
			
			// Only later non-empty slots count, so padding never marks an empty slot as advanced.
			for(int j=i; j<p1.Count; j++){
				if(p1[j] != string.Empty)
				if(p1[j] == p1[i-1]){
					nextSkip = true;
					break;
				}
			}
			
			float thick = 1.0f;
			if(nextSkip)
				thick = 4.0f; 
			
			Vector2 p2bottom2 = new Vector2(left + PlayerWidth * gui, height + PlayerHeight * gui / 2);
			Vector2 p2mid2 = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, height + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom2, p2mid2, thick);
			
			p2bottom2 = p2mid2;
			p2mid2 = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, height + jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom2, p2mid2, thick);
			
			p2bottom2 = p2mid2;
			
			// fitting into middle
		
			int match_lobbyID = 0;
			string match_State = string.Empty;
			
			// The game is matched by the ids of this odd slot and the even slot below it.
			if( rounds.ContainsKey(p2[i-1] + p2[i]) ){// if that round game is there
				
				Tournament_Game match = rounds[ p2[i-1] + p2[i] ];
				
				GUI.Label(new Rect(p2bottom2.x + 5 * gui, p2bottom2.y - 20 * gui, 30 * gui, 20 * gui), match.ratio.Split(new char[]{':'})[0]);
				GUI.Label(new Rect(p2bottom2.x + 5 * gui, p2bottom2.y + 5 * gui, 30 * gui, 20 * gui), match.ratio.Split(new char[]{':'})[1]);
				match_lobbyID = match.lobby_id;
				match_State = match.state;
				
			}else{// if nothing is there 
				GUI.Label(new Rect(p2bottom2.x + 5 * gui, p2bottom2.y - 20 * gui, 30 * gui, 20 * gui), "0");
				GUI.Label(new Rect(p2bottom2.x + 5 * gui, p2bottom2.y + 5 * gui, 30 * gui, 20 * gui), "0");
			}
			
		// observer button
			if(match_lobbyID != 0 && match_State == "playing")
			if(GUI.Button(new Rect(p2bottom2.x - 100 * gui, p2bottom2.y - 15 * gui, 100 * gui, 30 * gui),"Playing", GUI.skin.GetStyle("button_box")))
			{
				GameManager.Instance.LobbyJoinGameByLobbyID(match_lobbyID, GameManager.tournamentInfo.matchPass);
			}
			
			p2mid2 = new Vector2(left + PlayerWidth * gui + MatchDistance * gui + MatchDistance * gui, height + jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom2, p2mid2, thick);
		}
		
		// Even slots here draw upward to meet the odd slot above.
		for(int i=2; i<=round; i+=2){
			int height = i * jump + PlayerHeight * gui/2 - jump / 2 - jump / 4;
			Rect namePlay2 = new Rect(left, height, PlayerWidth * gui, PlayerHeight * gui);
			bool nextSkip = false;
			if(p1[i-1] != string.Empty){
				GUI.Box(namePlay2, p1[i-1], GUI.skin.textField);
			}else{
				GUI.Box(namePlay2, "Waiting ...", GUI.skin.textField);
			}
			
			for(int j=i; j<p1.Count; j++){
				if(p1[j] != string.Empty)
					if(p1[j] == p1[i-1]){
						nextSkip = true;
						break;
					}
			}
			
			float thick = 1.0f;
			if(nextSkip)
				thick = 4.0f; 
			
			Vector2 p2bottom2E = new Vector2(left + PlayerWidth * gui, height + PlayerHeight * gui / 2);
			Vector2 p2mid2E = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, height + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom2E, p2mid2E, thick);
			
			p2bottom2E = p2mid2E;
			p2mid2E = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, height + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom2E, p2mid2E, thick);
			
			p2bottom2E = p2mid2E;
			p2mid2E = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, height - jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom2E, p2mid2E, thick);
			
			p2bottom2E = p2mid2E;
			p2mid2E = new Vector2(left + PlayerWidth * gui + MatchDistance * gui + MatchDistance * gui, height - jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom2E, p2mid2E, thick);
			
		}
		
		left = left + PlayerWidth * gui + MatchDistance * gui * 2;
		jump = jump * 2;
		round = Size / 4;
		
		// Drops the round-two entries so index 0 becomes the first round-three slot.
		for(int i=0; i<Size/2; i++){
			p1.RemoveAt(0);
			p2.RemoveAt(0);
		}
		
		// Third round
		for(int i=1; i<=round; i+=2){
			// The jump/8 term follows the shifted centres of the previous round: in the example
			// above, jump is 400 and slot 1 sits at 400+15-200-50 = 165, centred at 180, where the
			// round-two lines meet.
			int height = i * jump + PlayerHeight * gui/2 - jump / 2 - jump / 8;
			Rect namePlay3 = new Rect(left, height, PlayerWidth * gui, PlayerHeight * gui);
			if(i == round){
				if(p1[i-1] != string.Empty){
					GUI.Box(namePlay3, p1[i-1], GUI.skin.textField);
				}else{
					GUI.Box(namePlay3, "Champion", GUI.skin.textField);
				}
				break;
			}
			bool nextSkip = false;
			
			if(p1[i-1] != string.Empty){
				GUI.Box(namePlay3, p1[i-1], GUI.skin.textField);
			}else{
				GUI.Box(namePlay3, "Waiting ...", GUI.skin.textField);
			}
			
			for(int j=i; j<p1.Count; j++){
				if(p1[j] != string.Empty)
					if(p1[j] == p1[i-1]){
						nextSkip = true;
						break;
					}
			}
			
			float thick = 1.0f;
			if(nextSkip)
				thick = 4.0f; 
			
			Vector2 p2bottom3 = new Vector2(left + PlayerWidth * gui, height + PlayerHeight * gui / 2);
			Vector2 p2mid3 = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, height + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom3, p2mid3, thick);
			
			p2bottom3 = p2mid3;
			p2mid3 = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, height + jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom3, p2mid3, thick);
			
			p2bottom3 = p2mid3;
			
			// fitting into middle			
			int match_lobbyID = 0;
			string match_State = string.Empty;			
			if( rounds.ContainsKey(p2[i-1] + p2[i]) ){// if that round game is there
				
				Tournament_Game match = rounds[ p2[i-1] + p2[i] ];
				
				GUI.Label(new Rect(p2bottom3.x + 5 * gui, p2bottom3.y - 20 * gui, 30 * gui, 20 * gui), match.ratio.Split(new char[]{':'})[0]);
				GUI.Label(new Rect(p2bottom3.x + 5 * gui, p2bottom3.y + 5 * gui, 30 * gui, 20 * gui), match.ratio.Split(new char[]{':'})[1]);
				match_lobbyID = match.lobby_id;
				match_State = match.state;
				
			}else{// if nothing is there 
				GUI.Label(new Rect(p2bottom3.x + 5 * gui, p2bottom3.y - 20 * gui, 30 * gui, 20 * gui), "0");
				GUI.Label(new Rect(p2bottom3.x + 5 * gui, p2bottom3.y + 5 * gui, 30 * gui, 20 * gui), "0");
			}
			
		// observer button
			if(match_lobbyID != 0 && match_State == "playing")
			if(GUI.Button(new Rect(p2bottom3.x - 155 * gui, p2bottom3.y - 15 * gui, 100 * gui, 30 * gui),"Playing" , GUI.skin.GetStyle("button_box")))
			{
				GameManager.Instance.LobbyJoinGameByLobbyID(match_lobbyID, GameManager.tournamentInfo.matchPass);
			}
			
			p2mid3 = new Vector2(left + PlayerWidth * gui + MatchDistance * gui + MatchDistance * gui, height + jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom3, p2mid3, thick);
		}
		
		for(int i=2; i<=round; i+=2){
			int height = i * jump + PlayerHeight * gui/2 - jump / 2 - jump / 8;
			Rect namePlay3 = new Rect(left, height, PlayerWidth * gui, PlayerHeight * gui);
			

			if(p1[i-1] != string.Empty){
				GUI.Box(namePlay3, p1[i-1], GUI.skin.textField);
			}else{
				GUI.Box(namePlay3, "Waiting ...", GUI.skin.textField);
			}
			
			bool nextSkip = false;
			for(int j=i; j<p1.Count; j++){
				if(p1[j] != string.Empty)
					if(p1[j] == p1[i-1]){
						nextSkip = true;
						break;
					}
			}
			
			float thick = 1.0f;
			if(nextSkip)
				thick = 4.0f; 
			
			Vector2 p2bottom3E = new Vector2(left + PlayerWidth * gui, height + PlayerHeight * gui / 2);
			Vector2 p2mid3E = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, height + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom3E, p2mid3E, thick);
			
			p2bottom3E = p2mid3E;
			p2mid3E = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, height + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom3E, p2mid3E, thick);
			
			p2bottom3E = p2mid3E;
			p2mid3E = new Vector2(left + PlayerWidth * gui + MatchDistance * gui, height - jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom3E, p2mid3E, thick);
			
			p2bottom3E = p2mid3E;
			p2mid3E = new Vector2(left + PlayerWidth * gui + MatchDistance * gui + MatchDistance * gui, height - jump / 2 + PlayerHeight * gui / 2);
			Drawing.LineZ(p2bottom3E, p2mid3E, thick);
			
		}
		
		left = left + PlayerWidth * gui + MatchDistance * gui * 2;
		jump = jump * 2;
		round = Size / 8;
		
		for(int i=0; i<Size/4; i++){
			p1.RemoveAt(0);
			p2.RemoveAt(0);
		}
		
		// Last round
		if(round == 1){
			int height = Screen.height / 2 - PlayerHeight * gui + 5;
			Rect namePlay3 = new Rect(left, height, PlayerWidth * gui, PlayerHeight * gui);
			
			if(GameManager.tournamentInfo.champion != string.Empty){
				GUI.Box(namePlay3, GameManager.tournamentInfo.champion.Split(new char[]{':'})[1], GUI.skin.textField);
			}else{
				GUI.Box(namePlay3, "Champion", GUI.skin.textField);
			}
		}
		
		// The match button is drawn only on passes that reach here, so not while waiting or before
		// matches arrive.
		TournamentButton2();
		
	}
	
	
	void TournamentButton2(){
		
		// Start Match and both status boxes share this one lower-right rectangle.
		Rect rectButton2 = new Rect(Screen.width - 160 * guiScale, Screen.height - 120 * guiScale, 160 * guiScale, 40 * guiScale);
		
		// challenge button
		if( GameManager.tournamentInfo.state != "finished" && isOpponentReady && !isStartMatch)
		if(GUI.Button(rectButton2, "Start Match")){
			isStartMatch = true;
			GameManager.mpIsObserving = false;
			GameManager.TournamentStartMatch (GameManager.tournamentInfo.oppnent_ID, curRoundExtraInfo);
			isOpponentReady = false;
		}
		
		// Drawn after the button in the same place; the champion box takes priority over the
		// not-ready box, and champion is checked as a substring match against this player's name.
		if(GameManager.tournamentInfo.champion.Contains(playerName)){
			GUI.Box(rectButton2, "You are the Champion!", GUI.skin.textField);
		}else
			if(isWaitForNextGame){
				GUI.Box(rectButton2, "Opponent Is Not Ready", GUI.skin.textField);
			}
		
	}
	
}
