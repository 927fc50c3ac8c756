/*
 * Asks the server for the player's award once at start and keeps the returned gold and crystal
 * counts in static fields. The request runs through GameManager's post coroutine while the header
 * shows a server message.
 */
using UnityEngine;
using System.Collections; 

public class Award : MonoBehaviour {
	
	static Award _instance = null; 
	public static int currentGold = 0;
    public static int currentCrystal = 0;
	
    public static Award Instance  
	{   
		get   
		{  
			if (_instance == null)
			{   
				GameObject go = GameObject.Find("Award");   
				_instance = go.GetComponent<Award>();   
			}   
			return _instance;
		}
	}
		
	void Awake()
	{
	}
	
	void Start () 
	{		
		StartCoroutine(RequestAward());
	}
	
	void Update () 
	{
	}
	
	IEnumerator RequestAward()
	{		
		const string action = "action=Award\n";
		string formData = action;
		Debug.Log(formData);
		HeaderMenu.DisplayServerMessage(true);
		yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("award.php", formData));
		HeaderMenu.DisplayServerMessage(false);
        string response = GameManager.Instance.postMessage;
		Debug.Log(response);

        // Only a reply whose separator comes after the first character is split; for example,
        // "120;;;5" sets gold to 120 and crystal to 5. A field that fails to parse becomes 0.
        if (response.IndexOf(";;;") > 0)
        {
            string[] arr = response.Split(new string[] { ";;;" }, System.StringSplitOptions.None);
            int.TryParse(arr[0], out currentGold);
            int.TryParse(arr[1], out currentCrystal);
        }
	}
}
