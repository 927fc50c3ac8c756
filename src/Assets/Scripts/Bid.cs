/*
 * Holds the buy and sell orders fetched from the auction endpoint and settles them against the
 * server date. GetOrderCommand rebuilds both lists from a "###"-separated reply, and GetSysDate
 * stores the server date. ExecuteTransaction goes through ended sell orders and matches each to
 * buyers of the same card at an equal or higher price using command objects, then expires whatever
 * is left. Until GetSysDate succeeds, sysDate holds DateTime's minimum, so almost no order counts
 * as ended.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class Bid : MonoBehaviour
{
    static Bid _instance = null;
    /// <summary>
    /// Server date; replaced only when the reply parses as a date.
    /// </summary>
    private DateTime sysDate;

    public List<Orderer> listBuyer = new List<Orderer>();
    public List<Orderer> listSeller = new List<Orderer>();
	
    public static Bid Instance  
	{   
		get   
		{  
			if (_instance == null)
			{   
				GameObject go = GameObject.Find("Bid");   
				_instance = go.GetComponent<Bid>();   
			}   
			return _instance;
		}
	}

    void Start()
    {    	
    }

    void Update()
    {
    }
	
	IEnumerator GetSysDate()
	{
        const string action = "action=GetDate\n";
        string formData = action;

        HeaderMenu.DisplayServerMessage(true);
        yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("auction.php", formData));
        string message = GameManager.Instance.postMessage;
        HeaderMenu.DisplayServerMessage(false);
        Debug.Log(message);
        DateTime date;
        if(DateTime.TryParse(message, out date))
        {
            sysDate = date;
        }
	}
	
	IEnumerator ExecuteTransaction()
	{					
        bool found = false;
        Invoker invok = new Invoker();
        ICommand cmd;

        foreach (Orderer seller in listSeller)
        {
            // A sell order is settled once its end time has passed, provided it is not done and
            // still has quantity.
            if (!seller.isDone && seller.timeEnd <= sysDate && seller.qty > 0)
            {
                Debug.Log(seller.Name + " ban card " + seller.Card + " da het han vao hoi " + seller.timeEnd.ToString());
                found = false;
                int i = 0;
                while (i < listBuyer.Count)
                {
                    if (listBuyer[i].Card == seller.Card && listBuyer[i].qty > 0)
                    {
                        Orderer buyer = listBuyer[i];
                        // A match needs the seller's price at or below the buyer's bid. Each match
                        // waits 2 seconds before the next buyer is checked, so one seller can
                        // match several buyers in turn.
                        if (!buyer.isDone && seller.price <= buyer.price && buyer.qty > 0 && !seller.Busy)
                        {
                            //Transaction
                            cmd = new TransactionCommand(seller, buyer);
                            invok.SetCommand(cmd);
                            invok.Execute();

                            yield return new WaitForSeconds(2.0f);
                            found = true;
                        }
                    }
                    ++i;
                }

                // A seller with no matching buyer is expired instead.
                if (!found)
                {
                    //Expire
                    cmd = new SetExpireCommand(seller);
                    invok.SetCommand(cmd);
                    invok.Execute();
                    yield return new WaitForSeconds(1);
                }
            }
        }

        //Buyer
        foreach (Orderer buyer in listBuyer)
        {
            // After the sellers, every unfinished buy order past its end time is expired.
            if (!buyer.isDone && buyer.timeEnd <= sysDate)
            {
                //Expire
                cmd = new SetExpireCommand(buyer);
                invok.SetCommand(cmd);
                invok.Execute();
                yield return new WaitForSeconds(1);
            }
        }
        yield return new WaitForSeconds(0);
	}
	
	public IEnumerator GetOrderCommand()
	{
        string action = "action=GetOrderCommand\n";
        string formData = action;

        HeaderMenu.DisplayServerMessage(true);

        yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("auction.php", formData));
        string message = GameManager.Instance.postMessage;
        HeaderMenu.DisplayServerMessage(false);

        // The lists are replaced before parsing, so a NULL or unsplittable reply leaves them
        // empty.
        listBuyer = new List<Orderer>();
        listSeller = new List<Orderer>();

        Debug.Log("AA " + message);
        if (!message.ToUpper().StartsWith("NULL") && message.IndexOf("###") > -1)
        {
            string[] arr; 
            arr = message.Split(new string[] { "###" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string str in arr)
            {
                // Each record is ";;;"-separated: fields 8, 2 and 1 go to the constructor, 3 is
                // qty, 4 price, 6 end time, 7 transaction id and 9 an optional expiry. int.Parse
                // and DateTime.Parse throw on a bad field, which ends the coroutine.
                string[] arrProperty = str.Split(new string[] { ";;;" }, System.StringSplitOptions.None);

                Orderer player = new Orderer(arrProperty[8], arrProperty[2], arrProperty[1]);
                player.qty = int.Parse(arrProperty[3]);
                player.price = int.Parse(arrProperty[4]);
                player.timeEnd = DateTime.Parse(arrProperty[6]);
                player.transactionID = int.Parse(arrProperty[7]);

                decimal dc_tmp;
                if(decimal.TryParse(arrProperty[9], out dc_tmp))
                {
                    player.expire = dc_tmp;
                }

                // A leading 1 marks a buy order and 0 a sell order; records starting with anything
                // else are dropped.
                if (str.StartsWith("1"))
                {
                    player.isBuy = true;
                    listBuyer.Add(player);
                }
                else if (str.StartsWith("0"))
                {
                    player.isBuy = false;
                    listSeller.Add(player);
                }
            }
        }
	}
}
