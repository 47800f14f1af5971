/*
 * Handles menu link buttons. Two buttons open external pages and one shows the more-games panel.
 * The remove-ads button sends the player to the Shop scene only while the SDK's interstitial flag
 * is set, and the last two buttons log an analytics event with the current level name.
 */
using UnityEngine;
using ZenmerexGames.MoreGames;
using ZenmerexGames.Common;

public class GameLinks : MonoBehaviour {

    public tk2dSprite removeAdsSprite;
    public bool isRemoveAds;

    void Start()
    {
        // When that flag is false, the remove-ads sprite is greyed to half brightness.
        if (isRemoveAds && ZallalinSDK.Instance().isAdmobInterstitialOpen == false)
        {
            if (removeAdsSprite != null)
            {
                removeAdsSprite.color = new Color(0.5f, 0.5f, 0.5f, 1);
            }
        }
    }
    public void FaceBookButton()
    {        
        Application.OpenURL("https://social.example/studio-games");        
    }
    public void TwitterButton()
    {
        Application.OpenURL("https://microblog.example/studio-games");
    }
    public void MoreGameButton()
    {
        MoreGamesManager.GetInstance().Show();

        GoogleAnalyticsV4.instance.LogEvent("Moregames", Application.loadedLevelName, string.Empty, 0);
    }
    public void RemoveAdButton()
    {
        if (ZallalinSDK.Instance().isAdmobInterstitialOpen)
        {
            // Time scale is reset to 1 before the timed scene change starts.
            TimeManager.scale = 1;
            ChangeScene.StartChange("Shop", 2f);
        }
        GoogleAnalyticsV4.instance.LogEvent("RemoveAds", Application.loadedLevelName, string.Empty, 0);
    }
}
