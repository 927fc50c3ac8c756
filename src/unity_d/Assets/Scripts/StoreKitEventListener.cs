/*
 * When BuildConfig.enableKongregate is set, product IDs ending .two, .five, .ten or .twenty get
 * fixed Kred prices; anything else returns defaultPrice.
 */
using UnityEngine;

public class StoreKitEventListener : MonoBehaviour {
	public static string GetPriceForProduct( string productIdentifier , string defaultPrice){
		if(BuildConfig.enableKongregate) {
			if(productIdentifier.EndsWith(".two")) return "20 Kreds";
			if(productIdentifier.EndsWith(".five")) return "50 Kreds";
			if(productIdentifier.EndsWith(".ten")) return "100 Kreds";
			if(productIdentifier.EndsWith(".twenty")) return "200 Kreds";
		}

		return defaultPrice;
	}
}
