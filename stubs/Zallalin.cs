// Stand-in for the ads and in-app billing plug-in (ZallalinSDK, ZallalinComponent): a plain
// stand-in. Ads are only logged. Billing answers unpaid: BillItem logs the refused purchase and
// never calls BuySucceeded, unless a test's own call to PayInTest has set it to pay.
using UnityEngine;

public class ZallalinComponent : MonoBehaviour
{
	public virtual void BuySucceeded() { }
}

public class ZallalinSDK : MonoBehaviour
{
	static ZallalinSDK instance;
	public bool isAdmobInterstitialOpen = true;
	bool pays;

	public static ZallalinSDK Instance()
	{
		if (instance == null)
		{
			GameObject go = new GameObject("ZallalinSDK");
			DontDestroyOnLoad(go);
			instance = go.AddComponent<ZallalinSDK>();
		}
		return instance;
	}

	// For tests only: makes the next purchases succeed.
	public void PayInTest() { pays = true; }

	public void BillItem(ZallalinComponent buyer, string key)
	{
		if (!pays)
		{
			Debug.Log("Billing: purchase of " + key + " not paid");
			return;
		}
		Debug.Log("Billing: purchase of " + key + " paid");
		buyer.BuySucceeded();
	}

	public void ShowInterstisialAdmob(string placement)
	{
		if (isAdmobInterstitialOpen) Debug.Log("Ads: interstitial shown");
	}

	public void CloseAdMobeInterstitialAllTheTime()
	{
		isAdmobInterstitialOpen = false;
		Debug.Log("Ads: interstitials closed");
	}
}
