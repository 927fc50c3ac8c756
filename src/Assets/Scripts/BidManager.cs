/*
 * Wraps a BaseAuction built on the given GameObject with the Merchant instance, passing GUI
 * drawing and card mouse-up events to it. Play(true) gives the auction each distinct card id from
 * the player's library and then the deck, in first-seen order, and draws them; Play(false)
 * destroys the drawn cards.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

public class BidManager
{
    private const int MAX_CARD_PER_PAGE = 15;
    private List<int> store;
    private BaseAuction auction;

    #region Initialization

    public BidManager(GameObject _gameObject)
    {
        auction = new BaseAuction(_gameObject, Merchant.Instance);
    }

    #endregion

    #region Callback Methods

    public void OnGUI()
    {
        GameManager.GetGUISkin();        
        auction._OnGUI();
    }
    public void OnMouseEnter(GameObject card) { }
    public void OnMouseOver(GameObject card) { }
    public void OnMouseDown(GameObject card) { }
    public void OnMouseDrag(GameObject card) { }
    public void OnMouseUp(GameObject card)
    {
       auction.OnMouseUp(card);
    }
    public void OnSwipeLeft(float y) {}
    public void OnSwipeRight(float y) { }

    #endregion

    #region Other Methods

    public void Play(bool isPlay)
    {
        if (isPlay)
        {
            List<int> tempStore = new List<int>();
            
                List<int> lib = GameManager.GetPlayerLibrary();
                // Duplicates are skipped across both lists; for example, library [3,5,3] and deck
                // [5,8] give [3,5,8].
                foreach(int cardNumberAndSet in lib)
                {
                    if(!tempStore.Contains(cardNumberAndSet))
                    {
                        tempStore.Add(cardNumberAndSet);
                    }
                }
 
                List<int> deck = GameManager.GetPlayerDeck();
                foreach(int cardNumberAndSet in deck)
                {
                    if(!tempStore.Contains(cardNumberAndSet))
                    {
                        tempStore.Add(cardNumberAndSet);
                    }
                }

            auction.store = tempStore;
                      
            auction.DrawCards();
        }
        else if (!isPlay)
        {
            auction.DestroyCards();
        }
    }

    #endregion

}
