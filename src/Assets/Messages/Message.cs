using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Message : MonoBehaviour
{
    /// <summary>
    /// The lookup runs only once; later reads return the cached component. A GameObject named
    /// "Message" carrying this component must be in the scene before the first access.
    /// </summary>
    private static Message _instance;

    // The global instance
    public static Message Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject m = GameObject.Find("Message");
                _instance = m.GetComponent<Message>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Each entry holds one message's fields in server order: 0 sender, 1 subject, 2 content, 3
    /// date, 4 id, 5 read flag (starting with "0" means unread).
    /// </summary>
    private List<string[]> messageList = new List<string[]> ();
    /// <summary>
    /// Parallel to messageList: index i is the checkbox for message i, so both lists must always
    /// have the same length.
    /// </summary>
    private List<bool> checkList = new List<bool> ();

    public Texture2D classOn;
    public Texture2D goldTexture;
    private bool checkAll = false;
    private bool preCheck = false;

    public enum State {Compose, ViewInbox, ReadContent};

    /// <summary>
    /// Static so that Participant.Request can switch the view after a send finishes.
    /// </summary>
    public static State CurrentState;

    private string strAddress = string.Empty;
    private string strSubject = string.Empty;
    private string strContent = string.Empty;

    private string serverResponse = string.Empty;

    public Vector2 scrollPosition;

    /// <summary>
    /// Refreshed every OnGUI; every pixel size and offset is multiplied by it.
    /// </summary>
    int guiScale = 1;

    private Message ()
    {
    }

    /// <summary>
    /// -1 means no message is open. Compose's BACK and a finished send use it to choose between the
    /// inbox and the read view.
    /// </summary>
    public int curMessage = -1;

    void Start ()
    {
        Instance.StartCoroutine(GetMessages());   
        CurrentState = State.ViewInbox;
    }

    void Update ()
    {
        // The header checkbox is copied to every row only when it changes, so single rows can
        // still be toggled between changes.
        if (checkAll != preCheck)
        {
            preCheck = checkAll;
            for (int i = 0; i < checkList.Count; i++)
            {
                checkList[i] = checkAll;
            }
        }
    }

    void OnGUI ()
    {
        guiScale = GameManager.GetGUIScale ();

        GameManager.GetNewGUISkin ();

        Rect r = new Rect (0, 0, Screen.width, Screen.height);

        GUIStyle on = new GUIStyle ();
        on.hover.background = classOn;
        on.onHover.background = classOn;

        // The full-screen box is drawn before the HeaderMenu check, so the background stays even
        // when the rest is suppressed.
        GUI.Box (r, string.Empty, "window");

        if (!HeaderMenu.CanDrawOtherGUI ())
            return;

        if (CurrentState == State.ViewInbox)
        {
            GuiHeader ();
        }
        else if (CurrentState == State.Compose)
        {
            GuiCompose ();
        }
        else if (CurrentState == State.ReadContent)
        {
            GuiReadContent ();
        }
    }

    void GuiCompose ()
    {
        GameManager.GetNewGUISkin ();

        GUILayout.BeginArea (new Rect (20 * guiScale, 20 * guiScale, Screen.width - 40 * guiScale, Screen.height - 25 * guiScale));

        GUILayout.BeginVertical ();
        GUILayout.FlexibleSpace ();

        GUILayout.BeginHorizontal ();
        GUILayout.Label ("To");
        strAddress = GUILayout.TextField (strAddress, 100, GUILayout.MaxWidth (300 * guiScale));
        GUILayout.EndHorizontal ();

        GUILayout.BeginHorizontal ();
        GUILayout.Label ("Subject");
        strSubject = GUILayout.TextField (strSubject, 100, GUILayout.MaxWidth (300 * guiScale));
        GUILayout.EndHorizontal ();

        GUILayout.Label ("Message");
        scrollPosition = GUILayout.BeginScrollView (scrollPosition);
        strContent = GUILayout.TextArea (strContent, GUILayout.MinHeight (160 * guiScale), GUILayout.MaxHeight (260 * guiScale));
        GUILayout.EndScrollView ();

        GUILayout.FlexibleSpace ();

        GUILayout.BeginHorizontal ();
        GUILayout.Space (40 * guiScale);

        // The button skin is shared by all GUI code, so its alignment is saved here and restored
        // before the horizontal group closes.
        var alignment = GUI.skin.button.alignment;
        GUI.skin.button.alignment = TextAnchor.MiddleCenter;
        if (GUILayout.Button ("SEND - 10  .", "button_red", GUILayout.Width (140 * guiScale)))
        {
            Debug.Log ("Send");
            Participant paul = new Participant (GameManager.Instance.login);
            paul.identity = GameManager.Instance.playerName;

            // Recipients are comma-separated; empty entries are dropped and each name is trimmed.
            // A name listed twice is sent to twice.
            string[] names = strAddress.Split (new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            Room room = new Room ();
            // The sender is registered first, because Room.Send looks up the sender by identity.
            room.Register (paul);
            foreach (var name in names)
            {
                Participant bill = new Participant (name.Trim ());
                room.Register (bill);
                paul.Send (bill.Identity, strSubject, strContent);
            }
        }
        // GetLastRect holds the real button rect only during Repaint. The gold icon is drawn 100
        // and 12 units into the SEND button, over the blank space in its label.
        if (Event.current.type == EventType.Repaint)
        {
            Rect ochre = GUILayoutUtility.GetLastRect ();
            ochre.x += 100 * guiScale;
            ochre.y += 12 * guiScale;
            ochre.width = 16 * guiScale;
            ochre.height = 16 * guiScale;
            GUI.DrawTexture (ochre, goldTexture);
        }
        GUILayout.FlexibleSpace ();

        if (GUILayout.Button ("BACK", GUILayout.Width (140 * guiScale)))
        {
            if (curMessage == -1)
                CurrentState = State.ViewInbox;
            else
                CurrentState = State.ReadContent;
        }
        GUILayout.Space (40 * guiScale);

        GUI.skin.button.alignment = alignment;

        GUILayout.EndHorizontal ();
        GUILayout.EndVertical ();
        GUILayout.EndArea ();
    }

    static string GetPrettyDate(string dateString)
    {
        DateTime d;
        if (!DateTime.TryParse(dateString, out d))
            return "unknown";

        return GetPrettyDate(d);
    }

    /// <summary>
    /// Dates less than a day in the future truncate to dayDiff 0 with a negative secDiff and so
    /// read "just now".
    /// </summary>
    static string GetPrettyDate(DateTime d)
    {
        // 1.
        // Get time span elapsed since the date.
        TimeSpan s = DateTime.Now.Subtract(d);

        // 2.
        // Get total number of days elapsed.
        int dayDiff = (int)s.TotalDays;

        // 3.
        // Get total number of seconds elapsed.
        int secDiff = (int)s.TotalSeconds;

        // 4.
        // Don't allow out of range values.
        if (dayDiff < 0)
            return "long ago";

        // With secDiff 1500 this gives "25 minutes ago"; with 9000, "2 hours ago".
        if (dayDiff == 0)
        {
            // Less than one minute ago.
            if (secDiff < 60)
                return "just now";

            // Less than 2 minutes ago.
            if (secDiff < 120)
                return "1 minute ago";

            // Less than one hour ago.
            if (secDiff < 3600)
                return string.Format("{0} minutes ago", Math.Floor((double)secDiff / 60));

            // Less than 2 hours ago.
            if (secDiff < 7200)
                return "1 hour ago";

            // Less than one day ago.
            if (secDiff < 86400)
                return string.Format("{0} hours ago", Math.Floor((double)secDiff / 3600));
        }
        // Handle previous days.
        if (dayDiff == 1)
            return "yesterday";

        if (dayDiff < 7)
            return string.Format("{0} days ago", dayDiff);

        if (dayDiff < 14)
            return "last week";

        // Rounds up: dayDiff 20 gives ceil(2.86), so "3 weeks ago".
        if (dayDiff < 31)
            return string.Format("{0} weeks ago", Math.Ceiling((double)dayDiff / 7));

        if (dayDiff < 60)
            return "last month";

        // Uses 30-day months rounded down: dayDiff 200 gives "6 months ago".
        if (dayDiff < 365)
            return string.Format("{0} months ago", Math.Floor((double)dayDiff / 30));

        return "long ago";
    }

    void GuiHeader ()
    {
        GUILayout.BeginArea (new Rect (20 * guiScale, 20 * guiScale, Screen.width - 40 * guiScale, Screen.height - 40 * guiScale));
        GUILayout.FlexibleSpace ();

        GUILayout.BeginVertical ();

        GUILayout.BeginHorizontal ();
        GameManager.GetNewGUISkin ();
        if (GUILayout.Button ("Compose"))
        {
            strSubject = string.Empty;
            strContent = string.Empty;
            strAddress = string.Empty;
            curMessage = -1;
            CurrentState = State.Compose;
        }
        GUILayout.FlexibleSpace ();
        GUILayout.EndHorizontal ();
        GameManager.GetGUISkin ();
        GUILayout.FlexibleSpace ();

        GUILayout.BeginHorizontal ();
        GUILayout.FlexibleSpace ();
        GUILayout.Label ("Message Inbox");
        GUILayout.FlexibleSpace ();
        GUILayout.EndHorizontal ();

        GUILayout.FlexibleSpace ();

        scrollPosition = GUILayout.BeginScrollView (scrollPosition);
        GUILayout.BeginHorizontal ();
        GUILayout.FlexibleSpace ();

        if (messageList.Count == 0)
        {
            GUILayout.Label("You have no messages to display.");
	    } else {
	        // Each column is its own vertical group. Every row uses the same 22-unit height so the
	        // columns line up, and the checkbox header lines up with the column titles.
	        GUILayout.BeginVertical ();
	        checkAll = GUILayout.Toggle (checkAll, string.Empty, GUILayout.Height (22 * guiScale));
	        for (int i = 0; i < messageList.Count; i++)
	        {
	            checkList [i] = GUILayout.Toggle (checkList [i], string.Empty, GUILayout.Height (22 * guiScale));
	        }
	        GUILayout.EndVertical ();
	        GUILayout.FlexibleSpace ();
	        GUILayout.BeginVertical ();
	        GUILayout.Label ("From", GUILayout.Height (22 * guiScale));
	        for (int i = 0; i < messageList.Count; i++)
	        {
	            GUILayout.Label (messageList [i] [0], "labelCenter", GUILayout.Height (22 * guiScale));
	        }
	        GUILayout.EndVertical ();
	        GUILayout.FlexibleSpace ();
	        GUILayout.BeginVertical ();
	        GUILayout.Label ("Subject", GUILayout.Height (22 * guiScale));
	        for (int i = 0; i < messageList.Count; i++)
	        {
	            if (GUILayout.Button (messageList [i] [1], "glow", GUILayout.Height (22 * guiScale)))
	            {
	                CurrentState = State.ReadContent;
	                scrollPosition.y = 0;
	                // The fields are rejoined with the server's separator so GuiReadContent can
	                // split them back in the same order.
	                serverResponse = String.Join (";;;", messageList [i]);
	                StartCoroutine (ReadMessage (i));
	            }
	        }
	        GUILayout.EndVertical ();
	        GUILayout.FlexibleSpace ();
	        GUILayout.BeginVertical ();
	        GUILayout.Label ("Date", GUILayout.Height (22 * guiScale));
	        for (int i = 0; i < messageList.Count; i++)
	        {
	            string strDate = messageList [i] [3];

	            // Unread rows are tinted. GUI.color is global, so it is reset after the label or
	            // every later element would be tinted too.
	            if (messageList [i] [5].StartsWith ("0"))
	                GUI.color = new Color (143f / 255f, 195f / 255f, 1);

	            GUILayout.Label (strDate, "labelCenter", GUILayout.Height (22 * guiScale));

	            if (messageList [i] [5].StartsWith ("0"))
	                GUI.color = Color.white;
	        }
	        GUILayout.EndVertical ();
        }
        GUILayout.FlexibleSpace ();
        GUILayout.EndHorizontal ();
        GUILayout.EndScrollView ();

        GUILayout.FlexibleSpace ();

        if (messageList.Count > 0)
        {
            GameManager.GetNewGUISkin ();
            GUILayout.BeginHorizontal ();
            GUILayout.FlexibleSpace ();
            if (GUILayout.Button ("Delete"))
            {
                StartCoroutine (Delete ());
            }
            GUILayout.EndHorizontal ();
        }

        GUILayout.FlexibleSpace ();

        GUILayout.EndVertical ();

        GUILayout.FlexibleSpace ();
        GUILayout.EndArea ();
    }

    IEnumerator Delete ()
    {
        List<string> ids = new List<string> ();
        // Ids are collected first and each index is looked up again before deleting, because every
        // successful delete removes an entry and refetches the list, which shifts indices.
        for (int i = messageList.Count - 1; i >= 0; i--)
        {
            if (checkList [i])
            {
                ids.Add (messageList [i] [4]);
            }
        }
        foreach (var id in ids)
        {
            int index = messageList.FindIndex (m => m [4] == id);
            if (index >= 0)
                yield return Instance.StartCoroutine (DeleteMessage (index));
        }
        yield return 0;
    }

    void GuiReadContent ()
    {
        GameManager.GetNewGUISkin ();

        GUILayout.BeginArea (new Rect (20 * guiScale, 20 * guiScale, Screen.width - 40 * guiScale, Screen.height - 40 * guiScale));
        GUILayout.BeginVertical ();
        GUILayout.FlexibleSpace ();

        // This is re-split every frame from the joined record, so response indices follow
        // messageList's field order.
        string[] response = serverResponse.Split(new string[] {";;;"}, StringSplitOptions.None);

        string content = "From: " + response[0] + "\n";
        content += "Date: " + response[3] + "\n";
        content += "\n";
        content += response[2];

        scrollPosition = GUILayout.BeginScrollView (scrollPosition);
        GUILayout.Label (content, "TextArea");
        GUILayout.EndScrollView ();

        GUILayout.FlexibleSpace ();

        GUILayout.BeginHorizontal ();

        if (GUILayout.Button ("Reply"))
        {
            // curMessage is left unchanged, so BACK from Compose returns to this message.
            strSubject = "Re: " + response[1];
            strAddress = response[0];
            strContent = string.Empty;
            CurrentState = State.Compose;
        }

        if (GUILayout.Button ("Delete"))
        {
            // This is not awaited; the view returns to the inbox while the delete is still in
            // flight.
            Instance.StartCoroutine (DeleteMessage (curMessage));
            CurrentState = State.ViewInbox;
        }

        if (GUILayout.Button ("Back"))
        {
            CurrentState = State.ViewInbox;
        }
        GUILayout.EndHorizontal ();
        GUILayout.FlexibleSpace ();
        GUILayout.EndVertical ();
        GUILayout.EndArea ();
    }

    IEnumerator GetMessages ()
    {
        // The request body has one key=value pair per line.
        string formData = "action=GetMessages\n";

        HeaderMenu.DisplayServerMessage (true);
        yield return GameManager.Instance.StartCoroutine (GameManager.Instance.DoPost ("message.php", formData));
        string message = GameManager.Instance.postMessage;
        HeaderMenu.DisplayServerMessage (false);

        // The lists are cleared before the response is checked, so a "KO" or "NULL" result leaves
        // the inbox empty. "KO" is matched case-sensitively, "NULL" in any case.
        messageList = new List<string[]> ();
        checkList = new List<bool> ();

        Debug.Log (message);
        if (message.StartsWith ("KO"))
            yield break;
        if (message.ToUpper ().StartsWith ("NULL"))
            yield break;

        string[] arr = message.Split (new string[] {"###"}, StringSplitOptions.RemoveEmptyEntries);
        foreach (var str in arr)
        {
            // Records without a field separator are skipped, and a false checkbox is added for
            // each record kept.
            if (str.IndexOf (";;;") > -1)
            {
                messageList.Add (str.Split (new string[] {";;;"}, StringSplitOptions.None));
                checkList.Add (false);
            }
        }
    }

    IEnumerator DeleteMessage (int index)
    {
        // The record is captured before the yield, because the lists can change while the request
        // runs.
        string[] message = messageList [index];
        string formData = "id=" + message [4] + "\n";
        formData += "action=Delete\n";
        HeaderMenu.DisplayServerMessage (true);
        yield return GameManager.Instance.StartCoroutine (GameManager.Instance.DoPost ("message.php", formData));
        string result = GameManager.Instance.postMessage;
        HeaderMenu.DisplayServerMessage (false);

        // Local state changes only on an OK reply in any case. Removing the row at once keeps the
        // view consistent until the refetch replaces the list.
        if (result.ToUpper ().StartsWith ("OK"))
        {
            if (message [5].StartsWith ("0"))
                GameManager.unreadMessages--;
            messageList.RemoveAt (index);
            checkList.RemoveAt (index);
            Instance.StartCoroutine (GetMessages ());
        }
    }

    IEnumerator ReadMessage (int index)
    {
        curMessage = index;
        string[] message = messageList [index];
        string formData = "id=" + message [4] + "\n";
        formData += "action=Read\n";
        // The row is marked read locally before the request, so its tint goes away at once. The
        // counter drops after the post whatever the reply is.
        bool unread = messageList [index] [5].StartsWith ("0");
        messageList [index] [5] = "1";
        yield return GameManager.Instance.StartCoroutine (GameManager.Instance.DoPost ("message.php", formData));

        if (unread)
            GameManager.unreadMessages--;
        if (GameManager.unreadMessages == 0)
            GameManager.showedUnreadMessages = false;
    }

    void OnOK ()
    {
        CurrentState = State.ViewInbox;
    }
}

class Room
{
    Dictionary<string, Participant> participants = new Dictionary<string, Participant> ();

    /// <summary>
    /// Registering an identity a second time replaces the earlier participant. The back-reference
    /// is always set so Participant.Send can route through this room.
    /// </summary>
    public virtual void Register (Participant participant)
    {
        if (!participants.ContainsKey (participant.Identity))
            participants.Add (participant.Identity, participant);
        else
            participants [participant.Identity] = participant;
        participant.Room = this;
    }

    public virtual void Send (string from, string to, string strSubject, string message)
    {
        Participant source = participants [from];
        Participant dest = participants [to];
        if (dest != null)
        {
            if (strSubject == "")
                strSubject = "No subject";
            dest.Receive (source, strSubject, message);
        }
    }
}

class Participant
{
    Room room;

    public string identity;

    public Participant (string identity)
    {
        this.identity = identity;
    }

    public string Identity
    {
        get
        {
            return identity;
        }
    }

    public Room Room
    {
        get
        {
            return room;
        }
        set
        {
            room = value;
        }
    }

    public void Send (string to, string strSubject, string message)
    {
        room.Send (identity, to, strSubject, message);
    }

    /// <summary>
    /// Participant is not a MonoBehaviour, so the request coroutine runs on the Message instance.
    /// </summary>
    public virtual void Receive (Participant from, string strSubject, string message)
    {
        Message.Instance.StartCoroutine (Request (from.Identity, strSubject, message));
    }

    IEnumerator Request (string fromStr, string strSubject, string message)
    {
        // Line breaks are stripped from these fields because the body is newline-delimited, and a
        // newline would start a new field. Content is URL-escaped instead, so its line breaks are
        // kept.
        string formData = "sender=" + FieldValue (fromStr) + "\n";
        formData += "owner=" + FieldValue (this.identity) + "\n";
        formData += "subject=" + FieldValue (strSubject) + "\n";
        formData += "content=" + WWW.EscapeURL (message) + "\n";
        formData += "action=SendMessage\n";

        Debug.Log (formData);
        HeaderMenu.DisplayServerMessage (true);
        yield return GameManager.Instance.StartCoroutine (GameManager.Instance.DoPost ("message.php", formData));
        string response = GameManager.Instance.postMessage;
        HeaderMenu.DisplayServerMessage (false);
        Debug.Log (response);
        // A "KO" reply ends quietly. Only "OK" charges the 10 gold, once per recipient. Any other
        // reply is shown to the player as is.
        if (response.StartsWith ("KO"))
            yield break;

        if (response.StartsWith ("OK"))
        {
            GameManager.Instance.playerMoney -= 10;
            HeaderMenu.ShowMessageOK ("Your message has been sent to " + identity + " for 10g.", null);

            if (Message.Instance.curMessage == -1)
                Message.CurrentState = Message.State.ViewInbox;
            else
                Message.CurrentState = Message.State.ReadContent;
        }
        else
            HeaderMenu.ShowMessageOK (response, null);
    }

    /// <summary>
    /// Null passes through unchanged and is concatenated as an empty value.
    /// </summary>
    private static string FieldValue (string value)
    {
        if (value == null)
            return value;
        return value.Replace ("\r", string.Empty).Replace ("\n", string.Empty);
    }
}
