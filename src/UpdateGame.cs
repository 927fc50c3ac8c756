/*
 * Runs the update scene's loading screen. Start picks a background and launches doUpdate, then
 * fetches the news feed, whose '#'-separated lines OnGUI lists in a scroll view. doUpdate
 * downloads three card asset bundles into WWW fields. Update turns those fields into a progress
 * percentage and status message, which OnGUI draws in a bar with a PLAY or CANCEL button. The
 * bundles are handed to GameManager only when all three load. The screen sleep timeout is disabled
 * while loading and restored when either button leaves the scene.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UpdateGame : MonoBehaviour
{
	private string msgUpdate = "Loading...";
	private string msgNews = string.Empty;

	public Texture2D logo, bg, black, latestNews;
	public Texture prg_background, prg_foreground;
	
	private float percent = 0.0f;
	
	WWW cardBundleLoad;
	WWW cardBundleDPLoad;
	WWW cardBundleSFLoad;
	string[] news;
	
	private bool inProgress;
	private bool done;
	private bool pirated;
	private bool switchingScene = false;
	private Rect blackRect = new Rect();

	private int oldSleepTimeout = -1;
	private Rect playButtonRect = new Rect();
	private Rect progressLabelRect = new Rect();

	public Texture2D header,footer;

    public Vector2 scrollPosition;
    public Vector2 scrollPositionContent;
	
	private float loadCountdown = 0f;

	private GUIProgressBar progressBar;

	/// <summary>
	/// Maps a raw date string from the news feed to its formatted result, so that parsing is not
	/// repeated on every OnGUI call.
	/// </summary>
	private Hashtable cachedDateStr = new Hashtable();
	
	static private UpdateGame _instance;
	/// <summary>
	/// Finds the GameObject named "UpdateGame" and caches its component on the first successful
	/// lookup. It returns null, and caches nothing, while no such object exists.
	/// </summary>
	static public UpdateGame Instance
	{
		get 
		{
			if (_instance == null) 
			{
				GameObject go = GameObject.Find("UpdateGame");
				if(go == null)
				{
					return null;
				}
				_instance = go.GetComponent<UpdateGame>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Requires a GUIProgressBar somewhere in the scene. doUpdate is started before the news
	/// request, so the bundle download and the news download run at the same time.
	/// </summary>
	public IEnumerator Start() 
	{
		progressBar = FindObjectOfType<GUIProgressBar>();
		progressBar.percent = 0f;

		if (BuildConfig.enableShatteredFates) { 
			bg = (Texture2D)Resources.Load ("GUI/UpdateGame_SF");
		} else { 
			bg = (Texture2D)Resources.Load ("GUI/UpdateGame_DP");
		}

		Instance.StartCoroutine (doUpdate ());


		WWW newsWWW = new WWW(BuildConfig.url + "/news.php?rand=" + UnityEngine.Random.Range(0,99999)); // passing in rand in a misguided attempt to avoid cached versions...

		yield return newsWWW;

		if(newsWWW.error == null) 
		{
			msgNews = newsWWW.text;

			// A reply starting with "Updated" only changes the status text, and OnGUI then hides
			// the button. A reply starting with "Error" leaves news null, so the placeholders stay
			// on screen.
			if (!msgNews.StartsWith ("Updated") && !msgNews.StartsWith ("Error"))
			{
				news = msgNews.Split ('\n');
				Debug.Log("News.length:"+news.Length);
			} else if (msgNews.StartsWith ("Updated"))
			{
				msgUpdate = "Loading complete.";
			}

		} else 
		{
			Debug.Log(newsWWW.error);
		}
	}
	
	/// <summary>
	/// Assigns the field before its first yield, and StartCoroutine runs a coroutine up to its
	/// first yield at once. The field is therefore set as soon as doUpdate's StartCoroutine call
	/// returns.
	/// </summary>
	private IEnumerator DownloadCards(string url)
	{
		cardBundleLoad = WWW.LoadFromCacheOrDownload(url, BuildConfig.resourcesVersion);
		yield return cardBundleLoad;
		
		Debug.Log("cards finished");
	}

	private IEnumerator DownloadDPCards(string url)
	{
		cardBundleDPLoad = WWW.LoadFromCacheOrDownload(url, BuildConfig.resourcesVersion);
		yield return cardBundleDPLoad;
		
		Debug.Log("dp cards finished");
	}

	private IEnumerator DownloadSFCards(string url)
	{
		cardBundleSFLoad = WWW.LoadFromCacheOrDownload(url, BuildConfig.resourcesVersion);
		yield return cardBundleSFLoad;
		
		Debug.Log("sf cards finished");
	}
	
	/// <summary>
	/// Runs only the download when GameManager has no card bundle yet. Otherwise it jumps straight
	/// to 100 percent, which together with the existing bundle lets OnGUI show PLAY.
	/// </summary>
	private IEnumerator doUpdate()
	{
		string cardsUrl = string.Empty;
		string cardsDPUrl = string.Empty;
		string cardsSFUrl = string.Empty;

		oldSleepTimeout = Screen.sleepTimeout;
		// -1 keeps the device from sleeping during a long download. OnGUI puts the saved value
		// back when PLAY or CANCEL is pressed.
		Screen.sleepTimeout = -1;

		if (GameManager.cardAssetBundle == null)
		{
			if(Application.isEditor)
			{
				// Clears the cache so the editor always reads the freshly built local bundle files
				// and never a cached copy.
				Caching.CleanCache ();
				Debug.Log(Application.dataPath);
				cardsUrl = "file://"+Application.dataPath+"/AssetBundles/cards.unity3d";
				cardsDPUrl = "file://"+Application.dataPath+"/AssetBundles/cardsDP.unity3d";
				if (BuildConfig.enableShatteredFates) {
					cardsSFUrl = "file://"+Application.dataPath+"/AssetBundles/cardsSF.unity3d";
				} else {
					cardsSFUrl = "file://"+Application.dataPath+"/AssetBundles/cardsSFmin.unity3d";
				}
			}else {
				// The URL is the base, then the bundle name, then the resources version, then a
				// platform suffix. For example, "cards" with version 7 on Android gives
				// base+"cards7android.unity3d".
				cardsUrl = BuildConfig.cardsBaseUrl+"cards"+BuildConfig.resourcesVersion;
				cardsDPUrl = BuildConfig.cardsBaseUrl+"cardsdp"+BuildConfig.resourcesVersion;
				if (BuildConfig.enableShatteredFates) {
					cardsSFUrl = BuildConfig.cardsBaseUrl+"cardssf"+BuildConfig.resourcesVersion;
				} else {
					cardsSFUrl = BuildConfig.cardsBaseUrl+"cardssfmin"+BuildConfig.resourcesVersion;
				}
				
				if (Application.platform == RuntimePlatform.Android)
				{
					cardsUrl += "android.unity3d";
					cardsDPUrl += "android.unity3d";
					cardsSFUrl += "android.unity3d";
				}
				else if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					cardsUrl += "ios.unity3d";
					cardsDPUrl += "ios.unity3d";
					cardsSFUrl += "ios.unity3d";
				}
				else if (Application.platform == RuntimePlatform.WindowsPlayer)
				{
					cardsUrl += "pc.unity3d";
					cardsDPUrl += "pc.unity3d";
					cardsSFUrl += "pc.unity3d";
				}
				else if (Application.platform == RuntimePlatform.LinuxPlayer)
				{
					cardsUrl += "linux.unity3d";
					cardsDPUrl += "linux.unity3d";
					cardsSFUrl += "linux.unity3d";
				}
				else if (Application.platform == RuntimePlatform.OSXPlayer)
				{

					// This branch replaces the URL entirely with a file inside the app's Data
					// folder. It starts plain WWW loads without the version cache, so the check
					// and the coroutines below are skipped for it.
					cardsUrl = "file://"+Application.dataPath+"/Data/cards_osx.unity3d";
					cardBundleLoad = new WWW(cardsUrl);
						
					cardsDPUrl = "file://"+Application.dataPath+"/Data/cardsdp_osx.unity3d";
					cardBundleDPLoad = new WWW(cardsDPUrl);

					if (BuildConfig.enableShatteredFates) {
						cardsSFUrl = "file://"+Application.dataPath+"/Data/cardssf_osx.unity3d";
					} else {
						cardsSFUrl = "file://"+Application.dataPath+"/Data/cardssfmin_osx.unity3d";
					}
					cardBundleSFLoad = new WWW(cardsSFUrl);

				}
				else
				{
					cardsUrl += ".unity3d";
					cardsDPUrl += ".unity3d";
					cardsSFUrl += ".unity3d";
				}

				Debug.Log("Loading cards from "+cardsUrl);
				Debug.Log("\t\t\t\t   "+cardsDPUrl);
				Debug.Log("\t\t\t\t   "+cardsSFUrl);
			}
			
			if(Application.platform != RuntimePlatform.OSXPlayer) // the OSX player loads its bundles directly, let WWW do its job.
			{
				// If the cached version is out-of-date, we give the coroutine a chance to react
				// inform the background-loading of bundles we want to process right now.
				if (!Caching.IsVersionCached (cardsUrl, BuildConfig.resourcesVersion))
				{
					yield return new WaitForSeconds(0.5f);
					Resources.UnloadUnusedAssets ();
					System.GC.Collect();
					yield return new WaitForSeconds(0.5f);
				}
				
				
				StartCoroutine(DownloadCards(cardsUrl));
				StartCoroutine(DownloadDPCards(cardsDPUrl));
				StartCoroutine(DownloadSFCards(cardsSFUrl));
				
			}
			// Every path above has assigned all three WWW fields by this point. On OSX they are
			// set directly, and elsewhere they are set by the coroutines' synchronous start.
			cardBundleLoad.threadPriority = ThreadPriority.High; 
			cardBundleDPLoad.threadPriority = ThreadPriority.High; 
			cardBundleSFLoad.threadPriority = ThreadPriority.High; 
			
			yield return new WaitForSeconds(0.5f);
			yield return cardBundleLoad;
			yield return cardBundleDPLoad;
			yield return cardBundleSFLoad;

			// Requires all three bundles. If any one fails, GameManager gets none of them, and
			// nulling cardBundleLoad stops Update from overwriting the failure message.
			if (cardBundleLoad != null && cardBundleLoad.assetBundle != null &&
				cardBundleDPLoad != null && cardBundleDPLoad.assetBundle != null &&
			    cardBundleSFLoad != null && cardBundleSFLoad.assetBundle != null)
			{
				Debug.Log ("cards update completed");
				GameManager.cardAssetBundle = cardBundleLoad.assetBundle;
				GameManager.cardAssetBundleDP = cardBundleDPLoad.assetBundle;
				GameManager.cardAssetBundleSF = cardBundleSFLoad.assetBundle;
			
			}
			else 
			{
				Debug.Log ("cards update ERROR!!!!");
				cardBundleLoad = null;	// Update no longer shows the failed download's progress over the message
				percent = 0f;
				msgUpdate = "Updating failed. Please try again.";
			}
		
		}
		else 
		{
			percent = 100f;
			msgUpdate = "Loading complete.";
		}
	}

	/// <summary>
	/// Failures are cached too, as their "error: ..." string, so a bad date is parsed only once.
	/// </summary>
	private string FormatStrToDateCached(string dateStr)
	{
		if(cachedDateStr.ContainsKey(dateStr))
		{
			return (string)cachedDateStr[dateStr];
		}

		string tmp = FormatStrToDate (dateStr);
		cachedDateStr.Add(dateStr, tmp);
		return tmp;
	}

	public void OnGUI()
	{
		int guiScale = GameManager.GetGUIScale ();
		GameManager.GetNewGUISkin ();

		GUIStyle gsLogo = new GUIStyle ();
		gsLogo.stretchWidth = true;
		gsLogo.stretchHeight = true;
		gsLogo.alignment = TextAnchor.MiddleCenter;

		// Changes the shared "blank" skin style in place, so every other user of that style also
		// gets top-left, word-wrapped text.
		GUIStyle gsLabel = GUI.skin.FindStyle ("blank");
		gsLabel.alignment = TextAnchor.UpperLeft;
		gsLabel.wordWrap = true;

		GUILayout.BeginVertical ();
		GUILayout.Label (latestNews, gsLogo, GUILayout.Width (latestNews.width * guiScale/2), GUILayout.Height (latestNews.height * guiScale/2));
		
		// Until news arrive, a full-screen-width space stretches the layout so the empty scroll
		// view already spans the screen.
		if(news == null)
		{
			GUILayout.BeginHorizontal();
			GUILayout.Space(Screen.width);
			GUILayout.EndHorizontal();
		}
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		if(news == null)
		{
			// placeholders
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			for(int i=0;i<20;i++)
			{
				GUI.color = HeaderMenu.yellowColor;
				GUILayout.Label("",gsLabel);
				GUI.color = Color.white;
				GUILayout.Label("",gsLabel);
				GUILayout.Space (15 * guiScale);
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();

		}else
		{
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			for(int i=0;i<news.Length;i++)
			{
				GUI.color = HeaderMenu.yellowColor;
				string split = "";
				// Each news line is read as '#'-separated fields: field 0 is the heading, field 3
				// is the date shown in brackets, and field 1 is the body. A line "A#B" lacks field
				// 3, so an empty string goes to the date parser and the heading shows "A (error:
				// ...)".
				split = GetSplitOfString(news[i],0,'#') + " (" + FormatStrToDateCached(GetSplitOfString(news[i],3,'#')) + ")";
				GUILayout.Label(split,gsLabel);
				GUI.color = Color.white;
				GUILayout.Label(GetSplitOfString(news[i],1,'#'),gsLabel);
				if(i<(news.Length-1))
					GUILayout.Space (15 * guiScale);
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
		}
		GUILayout.EndScrollView();

		#region Bar
		GUILayout.BeginHorizontal ();
		GUILayout.BeginVertical();
		
		GUILayout.Space (4 * guiScale);
		
		GUILayout.BeginHorizontal();

		GUILayout.Label(msgUpdate, gsLabel);
		// GetLastRect only gives real positions during the Repaint pass. The rect is kept in a
		// field for the progress-bar layout at the end of OnGUI.
		if (Event.current.type == EventType.Repaint)
		{
			progressLabelRect = GUILayoutUtility.GetLastRect();
		}

		GUILayout.FlexibleSpace ();
		GUILayout.EndHorizontal ();
		
		GUILayout.Label ("", gsLabel);
		
		// black rectangle behind play button
		GUILayout.EndVertical();
		if (Event.current.type == EventType.Repaint)
		{
			blackRect.x = 0;
			blackRect.y = progressLabelRect.y - 4 * guiScale;
			blackRect.width = Screen.width;
			blackRect.height = Screen.height - blackRect.y;
		}
		
		string text = "CANCEL";

		// PLAY needs both an exact 100 percent and a loaded card bundle. In every other state the
		// same button reads CANCEL.
		if(percent == 100f && GameManager.cardAssetBundle != null)
		{
			text = "PLAY";
		}

		if (!switchingScene && !msgNews.StartsWith ("Updated"))
		{
			if(GUILayout.Button(text, GUILayout.Width(150F * guiScale)))
			{
				if (text == "PLAY")
				{
					if(Application.CanStreamedLevelBeLoaded ("WorldMap"))
					{
						Screen.sleepTimeout = oldSleepTimeout;
						Debug.Log ("SleepTimer reset to " + oldSleepTimeout);
						switchingScene = true;
						System.GC.Collect();
						GameManager.LoadScene("WorldMap");
					}
				}
				else
				{
					// Before returning to Login, CANCEL disposes the download and unloads every
					// bundle GameManager holds. Unload(true) also destroys objects already loaded
					// from those bundles.
					Screen.sleepTimeout = oldSleepTimeout;
					Debug.Log ("SleepTimer reset to " + oldSleepTimeout);
					if(cardBundleLoad != null)
						cardBundleLoad.Dispose();
					cardBundleLoad = null;
					if(GameManager.cardAssetBundle != null)
					{
						GameManager.cardAssetBundle.Unload(true);
						GameManager.cardAssetBundle = null;
					}
					if(GameManager.cardAssetBundleDP != null)
					{
						GameManager.cardAssetBundleDP.Unload(true);
						GameManager.cardAssetBundleDP = null;
					}
					if(GameManager.cardAssetBundleSF != null)
					{
						GameManager.cardAssetBundleSF.Unload(true);
						GameManager.cardAssetBundleSF = null;
					}
					switchingScene = true;
					System.GC.Collect();
					GameManager.LoadScene("Login");
				}
			}
			if (Event.current.type == EventType.Repaint)
			{
				playButtonRect = GUILayoutUtility.GetLastRect();
			}
		}

		GUILayout.EndHorizontal ();
		GUILayout.Space (8 * guiScale);
		GUILayout.EndVertical ();

		#endregion
		
		// The bar fills the area below the status label up to 5*guiScale left of the button. With
		// guiScale 2 and the button at x=600, it is 590 wide. The rects come from earlier Repaint
		// passes.
		var labelRect = new Rect();
		labelRect.x = 0;
		labelRect.y = progressLabelRect.yMax;
		labelRect.width = playButtonRect.x - 5 * guiScale;
		labelRect.height = Screen.height - labelRect.y;
		progressBar.SetBarSize(labelRect);
		progressBar.percent = percent / 100f;
		progressBar.DrawBar();	
	}
	/// <summary>
	/// Parse failures come back as text, not as exceptions. For example, an empty string gives
	/// "error: " plus the FormatException message.
	/// </summary>
	private string FormatStrToDate(string stringDate)
	{
		try
		{
			DateTime date = DateTime.Parse(stringDate);
			return date.ToString("yyyy-MM-dd");
		}catch(Exception ex)
		{
			return "error: " + ex.Message;
		}

	}
	/// <summary>
	/// Returns an empty string for an empty input or an out-of-range index. For example, "A#B" with
	/// index 3 splits into two parts and returns empty.
	/// </summary>
	private string GetSplitOfString(string str, int index, char splitChar)
	{
		try
		{
			if(str == string.Empty)
				return string.Empty;

			string[] tmp = str.Split(splitChar);
			if(index < tmp.Length)
				return tmp[index];

			return string.Empty;
		}
		catch(Exception e)
		{
			Debug.LogError(e.Message);
			return string.Empty;
		}
	}

	
	/// <summary>
	/// Draws the button inside rectBase, vertically centred by flexible space on both sides. It
	/// restores the label alignment afterwards and then calls GameManager.GetGUISkin.
	/// </summary>
	private bool ClickButton(string text, Rect rectBase, TextAnchor anchor, string style)
	{
		GameManager.GetNewGUISkin();
		TextAnchor oldAnchor = GUI.skin.label.alignment;
		GUI.skin.label.alignment = anchor;
		GUILayout.BeginArea(rectBase);
		GUILayout.BeginVertical();
		
		GUILayout.FlexibleSpace();
		bool ret = GUILayout.Button(text, style, GUILayout.Width(rectBase.width), GUILayout.Height(rectBase.height));
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();


		GUI.skin.label.alignment = oldAnchor;

		GameManager.GetGUISkin();
		return ret;
	}
	
	public void Update()
	{
        if (switchingScene)
        {
            return;
        }

		if(GameManager.cardAssetBundle != null)
		{
			// Stream progress is 0..1 and is scaled to 0..100. Both 0 and 100 show plain
			// "Loading...", and the message switches to "Loading complete." once WorldMap can be
			// loaded.
			int prgForDisplay = (int)(100f * Application.GetStreamProgressForLevel("WorldMap"));

			if (prgForDisplay < 100 && prgForDisplay != 0)
				msgUpdate = "Loading... " + prgForDisplay + "%";
			else
				msgUpdate = "Loading...";
			
			if (Application.CanStreamedLevelBeLoaded("WorldMap")) 
				msgUpdate = "Loading complete.";
		}
		else if (cardBundleLoad != null)
		{
			// Each bundle's progress is truncated to hundredths of a percent, and the three values
			// are then averaged. For example, 0.12345, 0.5 and 1.0 give 12.34, 50 and 100, which
			// average to 54.11.
			percent = ((int)(cardBundleLoad.progress * 10000.0f) / 100.0f);
			percent += ((int)(cardBundleDPLoad.progress * 10000.0f) / 100.0f);
			percent += ((int)(cardBundleSFLoad.progress * 10000.0f) / 100.0f);
			percent = percent / 3f;
			msgUpdate = "Loading... " +  String.Format("{0:0.00}",percent) + "%";
		}

		scrollPosition = GameManager.DragScrollView (scrollPosition); //smoothen fast scrolling
	} 
}


/// <summary>
/// Draws Text in a fixed rect with its own alignment. Show sets the skin's label alignment only for
/// its own call and then restores it.
/// </summary>
public class Label  
{
	public String Text { get; set; }
	public float Top { get; set; }
	public float Left { get; set; }
	public float Width { get; set; }
	public float Height { get; set; }
	public TextAnchor Anchor { get; set; } //Centers the text relative to the GUI


	public void Show()
	{
		Rect labelRect = new Rect (Left, Top, Width, Height); //Create label placeholder

		TextAnchor oldAnchor = GUI.skin.label.alignment;


		GUILayout.BeginArea (labelRect);
		GUI.skin.label.alignment = Anchor;

		GUILayout.BeginVertical();

		GUILayout.Label (Text);
		
		GUILayout.EndVertical();
		GUILayout.EndArea();

		GUI.skin.label.alignment = oldAnchor;
	}
	
}
public static class Utility{

	/// <summary>
	/// Moves a random remaining element into a temporary list until the input is empty, then
	/// refills the input in that order. An empty list is left unchanged.
	/// </summary>
	public static void ShuffleList<T>(List<T> list)
	{
		List<T> tempList = new List<T>();
		int randomIndex = 0;
		while(list.Count > 0)
		{
			// Random.Range with int arguments excludes the upper bound, so every remaining index,
			// and only those, can be picked.
			randomIndex = UnityEngine.Random.Range(0, list.Count);
			tempList.Add(list[randomIndex]);
			list.RemoveAt(randomIndex);
		}
		
		for(int i=0;i<tempList.Count;i++)
		{
			list.Add(tempList[i]);
		}
	}

	
	/// <summary>
	/// An extension method: it returns the existing component of type T on the same GameObject, or
	/// adds one if none is there.
	/// </summary>
	public static T GetOrAddComponent<T>(this Component child) where T: Component 
	{
		T result = child.GetComponent<T>();
		if (result == null) 
		{
			result = child.gameObject.AddComponent<T>();
		}
		return result;
	}
}
