/*
 * Sets up a shop entry that sells a fixed number of coins for a displayed price. Start writes the
 * price and coin amount into two tk2d text meshes. ClickBuy hands this component and its key to
 * ZallalinSDK.BillItem, and the BuySucceeded override grants the coins, plays a sound, animates
 * the coin counter and, when removeAd is set, closes interstitial ads.
 */
using UnityEngine;

public class BuyCoinsButton : ZallalinComponent
{
	
	void Start () {
        needmoneytxt.text = "$" + needmoney;
        addCoinstxt.text = "" + addCoins;
        // tk2dTextMesh only redraws after Commit, so both texts need it after their text is
        // changed.
        needmoneytxt.Commit();
        addCoinstxt.Commit();
	}
	
	void Buy(){
        Main.Sington().Play2DSound("Buy", 1f, 1f, 0f, 0f);
        Main.Sington().ChangeCoin(addCoins);
        // Looks up the counter by the object name "Coins" each time, so the scene needs an object
        // with that exact name and a Coins component.
        GameObject.Find("Coins").GetComponent<Coins>().AddEffect(addCoins);
	}
    public override void BuySucceeded()
    {
        Buy(); 
        Debug.Log("BuyOK");
        if (removeAd)
        {
            ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
        }
    }

    public void ClickBuy()
    {
        ZallalinSDK.Instance().BillItem(this, key);
       
    }

    public tk2dTextMesh needmoneytxt;
    public tk2dTextMesh addCoinstxt;
    public float needmoney;
    public int addCoins;
    public string key;
    public bool removeAd;
    
}
