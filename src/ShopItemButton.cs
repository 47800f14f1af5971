/*
 * Sells one item in two ways: for real money through ZallalinSDK (ClickBuy, then the BuySucceeded
 * callback), or for coins through a confirmation dialog (OnBuy, then BuyItem). Both paths add one
 * to the PlayerPrefs count under itemname. Both refuse the purchase when that count equals the
 * value stored under itemname + "Max".
 */
using UnityEngine;
using Holoville.HOTween;

public class ShopItemButton : ZallalinComponent
{
	
	public int cost = 1000;
	public tk2dTextMesh text;
    public string itemname;
    public tk2dTextMesh priceText;
    public float realMoneyPrice;
	public string purchaseKey;
    public bool removeAd;

	public void ClickBuy()
	{
        // If neither key has been set, both read 0, so the item counts as full and the purchase is
        // refused.
        if (PlayerPrefs.GetInt(itemname) == PlayerPrefs.GetInt(itemname + "Max"))
        {
            Dialog.AddInfo(gameObject, "Item Max!", "BuyItem", 0.3f, true, string.Empty);
            return;
        }
		ZallalinSDK.Instance ().BillItem (this,purchaseKey);
	}
	
	public override void BuySucceeded ()
	{
		Debug.Log("BuyOK");
        if (removeAd) {
            ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
        }
        // No Max check happens here; it ran earlier in ClickBuy before billing started.
        PlayerPrefs.SetInt(itemname,PlayerPrefs.GetInt(itemname)+1);
	}
	
	
	void Start () {
		// The cost is shown with a leading space, for example 1000 becomes " 1000".
		text.text = " " + cost;
		text.Commit();
        priceText.text = "$" + realMoneyPrice;
        priceText.Commit();
	}
    void OnBuy()
	{
        Dialog.AddInfo(gameObject, "Do you wanna buy\n this item?", "BuyItem", 0.3f, false, string.Empty);
    }

    void BuyItem()
    {
        if (PlayerPrefs.GetInt(itemname) == PlayerPrefs.GetInt(itemname + "Max"))
        {
            Dialog.AddInfo(gameObject, "Item Max!", "BuyItem", 0.3f, true, string.Empty);
            return;
        }
        // With cost 1000 and coins 1500, the count goes up by one and coins drop to 500. With 900
        // coins, nothing changes and a notice appears instead.
        if (Main.Sington().coins >= cost)
        {
            PlayerPrefs.SetInt(itemname, PlayerPrefs.GetInt(itemname) + 1);
            Main.Sington().Play2DSound("Buy");
            Main.Sington().ChangeCoin(-cost);
        }
        else
        {
            Dialog.AddInfo(gameObject, "Not enough coins.", "OnShop", 0.3f, true, string.Empty);
        }
    }
}
