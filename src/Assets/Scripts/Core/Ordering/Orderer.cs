/*
 * Holds one player's order (quantity, price, expiry and side) and sends it to auction.php as
 * newline-separated key=value text. Send, Edit, Perform and SetExpire each start a coroutine on
 * the assigned behaviour, or on Bid.Instance when none is set. Each coroutine builds its form
 * text, waits for GameManager.Instance.DoPost, then reads GameManager.Instance.postMessage. A
 * reply starting with "OK" runs the optional callback, and any other reply is shown to the user
 * through HeaderMenu. Callers set the public fields before calling.
 */
using System;
using System.Collections;
using UnityEngine;

public class Orderer
{
    /// <summary>
    /// Sent as the id of the order to edit or expire, and as idSell in a transaction.
    /// </summary>
    public int transactionID;
    public int qty;
    public int price;
    /// <summary>
    /// Formatted with ToString(), so the current culture's decimal separator goes into the form
    /// text.
    /// </summary>
    public decimal expire;
    public bool isBuy;
    public bool isDone;
    public DateTime timeEnd;
    /// <summary>
    /// One slot shared by all four requests, so whichever callback was assigned last runs when any
    /// of them gets an OK reply.
    /// </summary>
    GameManager.CallbackFunction callback;

    private string player = string.Empty;
    private string playerID = string.Empty;
    private string card = string.Empty;

    /// <summary>
    /// TransactionCommand sets this to true before Perform, and the transaction reply sets it back
    /// to false whether it succeeds or fails.
    /// </summary>
    public bool Busy = false;
    /// <summary>
    /// Hosts the coroutines when set. Unity stops a coroutine if its host object is disabled or
    /// destroyed.
    /// </summary>
    public MonoBehaviour behaviour;

    public Orderer(string playerID, string player, string card)
    {
        this.playerID = playerID;
        this.player = player;
        this.card = card;
    }

    #region Instance behaviour
    public string ID
    {
        get { return playerID; }
    }
    public string Name
    {
        get { return player; }
    }
    public string Card
    {
        get { return card; }
    }
    public GameManager.CallbackFunction CallBack
    {
        get { return callback; }
        set { callback = value; }
    }
    /// <summary>
    /// Sells to a matching buy order. This order's transactionID becomes idSell, while buyerID and
    /// idBuy name the other side.
    /// </summary>
    public void Perform(string buyerID, int idBuy, int qtySell, int priceSell)
    {
        if (behaviour == null)
        {
            Bid.Instance.StartCoroutine(Request(buyerID, idBuy ,qtySell, priceSell));
        }
        else
        {
            behaviour.StartCoroutine(Request(buyerID, idBuy, qtySell, priceSell));
        }
    }
    public virtual void Send()
    {
        if (behaviour == null)
        {
            Bid.Instance.StartCoroutine(Request());
        }
        else
        {
            behaviour.StartCoroutine(Request());
        }
    }
    /// <summary>
    /// Edits the order named by transactionID, using the current qty, price and expire values.
    /// </summary>
    public virtual void Edit()
    {
        if (behaviour == null)
        {
            Bid.Instance.StartCoroutine(Request(transactionID));
        }
        else
        {
            behaviour.StartCoroutine(Request(transactionID));
        }
    }
    public virtual void SetExpire()
    {
        if (behaviour == null)
        {
            Bid.Instance.StartCoroutine(ExpireCommand(transactionID));
        }
        else
        {
            behaviour.StartCoroutine(ExpireCommand(transactionID));
        }
    }
    #endregion
    #region Server interface
    /// <summary>
    /// Example: name A, card C, qty 3, price 10, expire 2 and isBuy true give
    /// "name=A\ncard=C\nqty=3\nprice=10\nexpire=2\nisBuy=1\naction=Order\n".
    /// </summary>
    IEnumerator Request() //request for buy or sell
    {
        string formData = "name=" + player + "\n";
        formData += "card=" + card.ToString() + "\n";
        formData += "qty=" + qty.ToString() + "\n";
        formData += "price=" + price.ToString() + "\n";
        formData += "expire=" + expire.ToString() + "\n";
        formData += "isBuy=" + (isBuy ? "1" : "0") + "\n";
        formData += "action=Order\n";
        Debug.Log(formData);

        // The server indicator stays visible until the post finishes.
        HeaderMenu.DisplayServerMessage(true);
        // Yielding on the nested coroutine delays the read of postMessage until DoPost has
        // completed.
        yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("auction.php", formData));
        string message = GameManager.Instance.postMessage;
        HeaderMenu.DisplayServerMessage(false);

        Debug.Log(message);

        // Only a reply with the "OK" prefix counts as success. Anything else, including an empty
        // reply, is shown as the message text.
        if (message.StartsWith("OK"))
        {
            HeaderMenu.ShowMessageOK("Your order has been submitted.", null);
            if (callback != null)
            {
                callback();
            }
        }
        else
        {
            HeaderMenu.ShowMessageOK(message, null);
        }

    }
    /// <summary>
    /// Unlike a new order, an edit sends no card or side and names the order by id.
    /// </summary>
    IEnumerator Request(int transaction_id)
    {
        string formData = "name=" + player + "\n";
        formData += "qty=" + qty.ToString() + "\n";
        formData += "price=" + price.ToString() + "\n";
        formData += "expire=" + expire.ToString() + "\n";
        formData += "id=" + transaction_id.ToString() + "\n";
        formData += "action=Edit\n";
        Debug.Log(formData);

        HeaderMenu.DisplayServerMessage(true);
        yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("auction.php", formData));
        string message = GameManager.Instance.postMessage;
        HeaderMenu.DisplayServerMessage(false);

        Debug.Log(message);

        if (message.StartsWith("OK"))
        {
            HeaderMenu.ShowMessageOK("Your order has been edited.", null);
            if (callback != null)
            {
                callback();
            }
        }
        else
        {
            HeaderMenu.ShowMessageOK(message, null);
        }
    }
    /// <summary>
    /// The traded quantity and price come from the arguments, not from this order's qty and price
    /// fields.
    /// </summary>
    IEnumerator Request(string buyerID, int idBuy, int qtySell, int priceSell) //requesat for transaction
    {
        string formData = "sellerID=" + playerID.ToString() + "\n";
        formData += "buyerID=" + buyerID + "\n";
        formData += "idSell=" + transactionID.ToString() + "\n";
        formData += "idBuy=" + idBuy.ToString() + "\n";
        formData += "qty=" + qtySell.ToString() + "\n";
        formData += "price=" + priceSell.ToString() + "\n";
        formData += "card=" + card + "\n";
        formData += "action=ExecTransaction\n";
        Debug.Log(formData);

        HeaderMenu.DisplayServerMessage(false);
        yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("auction.php", formData));
        string message = GameManager.Instance.postMessage;
        HeaderMenu.DisplayServerMessage(false);

        Debug.Log(message);

        // On success the callback runs before Busy is cleared, so callback code still sees the
        // seller as busy.
        if (message.StartsWith("OK"))
        {
            if(callback != null)
            {
                callback();
            }
            Busy = false;
        }
        else
        {
            Busy = false;
            HeaderMenu.ShowMessageOK(message, null);
        }
    }
    /// <summary>
    /// Sends only the id. isDone is set after the callback, and only on an OK reply.
    /// </summary>
    IEnumerator ExpireCommand(int transaction_id)
    {
        string formData = "id=" + transaction_id.ToString() + "\n";
        formData += "action=SetExpire\n";
        Debug.Log(formData);

        HeaderMenu.DisplayServerMessage(true);
        yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("auction.php", formData));
        string message = GameManager.Instance.postMessage;
        HeaderMenu.DisplayServerMessage(false);

        Debug.Log(message);

        if (message.StartsWith("OK"))
        {
            if (callback != null)
            {
                callback();
            }
            isDone = true;
        }
        else
        {
            HeaderMenu.ShowMessageOK(message, null);
        }
      }
    #endregion
}
