// Stand-in for the Kongregate web API (the Merchant's crystal purchases on the Kongregate build),
// only the members the game calls. No payment is ever made: a purchase is recorded and left
// unpaid, and the offers page is not shown. Crystals are credited only by the game's server.
using System.Collections.Generic;
using UnityEngine;

public static class KongregateAPI
{
	// The items asked for, in order; none of them was paid.
	public static List<string> Purchases = new List<string>();

	public static void PurchaseItem(string item)
	{
		Purchases.Add(item);
		Debug.Log("Kongregate: purchase of \"" + item + "\" not paid");
	}

	public static void ShowOffers()
	{
		Debug.Log("Kongregate: no offers");
	}
}
