/*
 * Drives the car selection screen. The car models sit in a row under cars, 8 units apart, and
 * nowIndex picks the shown one by sliding cars to x = -nowIndex*8. Each change of nowIndex goes
 * through Fresh, which updates the lock panels, arrow buttons, prices and stat bars from
 * carLists[nowIndex]. A car can be unlocked with coins, through a confirmation dialog leading to
 * BuyCar, or with real money through ZallalinSDK.BillItem and the BuySucceeded override. OnNext
 * stores the chosen car in Main and moves on to level select.
 */
using UnityEngine;
using Holoville.HOTween;
public class CarSelect : ZallalinComponent
{
	public Transform cars;
	public int nowIndex;
	public CarSelectButton[] carLists;
	public GameObject rightButton;
	public GameObject leftButton;
	
	
	public GameObject nextButton;
	public EasyFontTextMesh needMoneyText;
    public EasyFontTextMesh needRealMoneyText;
	/// <summary>
	/// Only cars with an index below this count can be unlocked; at or beyond it the unlock methods
	/// just log.
	/// </summary>
	public int canSelectAbleCount = 20;
 
	public Transform[] carinfobar;
	
	public string notice = "";
	
	public float pressTime;
	public bool menuDown;
	
	public Transform coinUnlockButton;
	public Transform realUnlockButton;
	
	public Vector3 shakeInitScale = Vector3.one*0.8f;
	public Vector3 shakeScaleValue = Vector3.one*0.8f;
	public float shakeDuration = 0.5f;
	public EaseType easeType;
	// Use this for initialization
	void Start () {
		if(!AudioController.IsPlaying("music"))
		{
			Main.Sington().PlayMusic("music");
		}
		for(int i = 0 ; i < carLists.Length ; i++)
		{
			// A car matching Main's current car is treated as owned. The zero-length tween snaps
			// the row to it, so with nowIndex 3 cars moves at once to x = -24.
			if(carLists[i].carName == Main.Sington().nowCar)
			{
				nowIndex = i;
				carLists[i].islock = false;
				HOTween.To(cars,0,new TweenParms().Prop("localPosition",new Vector3(-nowIndex*8,
																	cars.localPosition.y,
																	cars.localPosition.z)));	 
			}
			 
		}
		
		if(Main.Sington().DebugVersion)
		{
			// The debug build unlocks every car below canSelectAbleCount in memory only, without
			// writing PlayerPrefs.
			for(int i = 0 ; i < carLists.Length && i < canSelectAbleCount ; i++)
			{
				carLists[i].islock = false;
			}
		}
		// fresh
		Fresh();
	}
	
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			// Escape spawns the ExitGame prefab from Resources; every release spawns another one.
			Instantiate(Resources.Load("ExitGame"));
		}
		if(Main.Sington().DebugVersion){
			// In the debug build, pressTime counts seconds while the mouse is held and is passed
			// to DealPressTime each frame; notice is cleared whenever the button is not held.
			if(Input.GetMouseButtonDown(0)){
				pressTime = 0;
				menuDown = true;
			}
			if(menuDown){
				pressTime+=Time.deltaTime;
				DealPressTime(false);
			}
			else{
				notice = "";
			}
			if(Input.GetMouseButtonUp(0)){
				menuDown = false;
				DealPressTime(true);
			}
		}
		
	}
	
	/// <summary>
	/// Rebuilds the screen for carLists[nowIndex]. Hidden buttons are scaled to zero rather than
	/// deactivated, so locked cars cannot go Next and the arrows vanish at either end of the list.
	/// </summary>
	void Fresh()
	{
        carLists[nowIndex].ResetRotation();
		if(carLists[nowIndex].islock == true)
		{
			UITweenCtrl.SingTon().Show("Lock");
			nextButton.transform.localScale  = Vector3.zero;

            // A price of -1 or below means that payment route is not offered. With needMoney -1
            // and needRealMoney 1.99, only the real-money panel is shown and the coin panel is
            // hidden; when both are set, all three panels are shown.
            if (carLists[nowIndex].needMoney > -1 && carLists[nowIndex].needRealMoney > -1)
            {
                UITweenCtrl.SingTon().Show("LockRealMoneyAndCoin");
                UITweenCtrl.SingTon().Show("LockCoin");
                UITweenCtrl.SingTon().Show("LockRealMoney");
            }
            else
            {
                if (carLists[nowIndex].needMoney <= -1)
                {
                    UITweenCtrl.SingTon().Show("LockRealMoney");
					UITweenCtrl.SingTon().Hide("LockCoin");
                }
                else 
                {
                    UITweenCtrl.SingTon().Show("LockCoin");
					UITweenCtrl.SingTon().Hide("LockRealMoney");
                }
            }
		}
		else
		{
			UITweenCtrl.SingTon().Hide("Lock");
			nextButton.transform.localScale  = Vector3.one;
		}
		
		if(nowIndex == 0)
		{
			leftButton.transform.localScale  = Vector3.zero;
		}
		else
		{
			leftButton.transform.localScale  = Vector3.one;
		}
		
		if(nowIndex == carLists.Length-1)
		{
			rightButton.transform.localScale  = Vector3.zero;
		}
		else
		{
			rightButton.transform.localScale  = Vector3.one;	 
		}
		// Both prices are written even when unused, so a -1 price appears as text behind its
		// hidden panel.
		needMoneyText.Text = " " + carLists[nowIndex].needMoney;
        needRealMoneyText.Text = "$" + carLists[nowIndex].needRealMoney;
		
		// Each bar's width is the stat times 126 at height 20; a speed of 0.1 gives 12.6.
		// SpeedBased makes 200 a rate in units per second, so a bigger change takes longer.
		HOTween.To(carinfobar[0].GetComponent<tk2dTiledSprite>(),
					200,
					new TweenParms().Prop("dimensions",
										new Vector2(carLists[nowIndex].speed*126,20)).Ease(EaseType.Linear)
										.SpeedBased());
		HOTween.To(carinfobar[1].GetComponent<tk2dTiledSprite>(),
					200,
					new TweenParms().Prop("dimensions",
										new Vector2(carLists[nowIndex].deFense*126,20)).Ease(EaseType.Linear)
										.SpeedBased());
		HOTween.To(carinfobar[2].GetComponent<tk2dTiledSprite>(),
					200,
					new TweenParms().Prop("dimensions",
										new Vector2(carLists[nowIndex].hp*126,20)).Ease(EaseType.Linear)
										.SpeedBased());
	}
	
	void UnlockCar()
	{
		if(nowIndex < canSelectAbleCount)
		{
			// The dialog is given this gameObject and the method name BuyCar as its confirm
			// action.
			Dialog.AddInfo(gameObject,"Do you want to unlock \nthis police car?","BuyCar",0.30f,false,"");
		}
		else
		{
			Debug.Log(carLists[nowIndex].name + " unSelectable");
		}
	}
    void UnlockCarRealMoney()
    {
        if (nowIndex < canSelectAbleCount)
        {
            // An already unlocked car starts no purchase.
            if (carLists[nowIndex].islock)
            {
                ZallalinSDK.Instance().BillItem(this, carLists[nowIndex].needRealMoneyKey);
            }
        }
        else
        {
            Debug.Log(carLists[nowIndex].name + " unSelectable");
        }
    }
     
    /// <summary>
    /// Unlocks whichever car is at nowIndex when this runs, then redraws the screen.
    /// </summary>
    public override void BuySucceeded()
    {
        Debug.Log("BuySucceeded : " + nowIndex);
        carLists[nowIndex].UnLock();
        Fresh();
        Main.Sington().Play2DSound("CarMoto", 1f, 1f, 0.2f, 0f);
    }
	void BuyCar()
	{
        // A car priced at -1 passes this test for any coin total.
        if (Main.Sington().coins >= carLists[nowIndex].needMoney)
		{
            Main.Sington().ChangeCoin(-carLists[nowIndex].needMoney);
			 
			carLists[nowIndex].UnLock();
            
            Fresh();
            Main.Sington().Play2DSound("Buy", 1f, 1f, 0f, 0f);
            Main.Sington().Play2DSound("CarMoto", 1f, 1f, 0.2f, 0f);
		}
		else
		{
			// Declining the coin purchase can lead to OnShop through this dialog's action name.
			Dialog.AddInfo(gameObject,"Not enough coins! Do you \nwant to buy some?","OnShop",0.25f,false,"");
		}
	}
	void OnShop()
	{
		ChangeScene.StartChange("Shop",1);
	}
	void OnNext()
	{
		// Stored in Main before the scene change, so the level scenes read the chosen car.
		Main.Sington().nowCar = carLists[nowIndex].carName;
		Main.Sington().SetNowCar();
		
		ChangeScene.StartChange("LevelSelect",1);
	}
	void OnRight()
	{
		// The bounds checks keep nowIndex within carLists; Fresh runs before the half-second slide
		// starts, so the panels change at once.
		if(nowIndex < carLists.Length-1)
		{
			nowIndex ++ ;
			Fresh();
			HOTween.To(cars,0.5f,new TweenParms().Prop("localPosition",new Vector3(-nowIndex*8,
																	cars.localPosition.y,
																	cars.localPosition.z)));	
		}
	}
	void OnLeft()
	{
		if(nowIndex > 0 )
		{
			nowIndex -- ;
			Fresh();
			HOTween.To(cars,0.5f,new TweenParms().Prop("localPosition",new Vector3(-nowIndex*8,
																	cars.localPosition.y,
																	cars.localPosition.z)));	
		}
	}
	void OnBack()
	{
		ChangeScene.StartChange("Cover",1);
	}
	
	public void DealPressTime(bool deal = false){
			
	}
	
	
	/// <summary>
	/// Killing running tweens and resetting to shakeInitScale lets repeated calls start over
	/// instead of stacking. Two yoyo loops grow to shakeScaleValue and come back, each leg lasting
	/// shakeDuration.
	/// </summary>
	public void ShakeUnlockButton(){
		HOTween.Kill(coinUnlockButton);
		HOTween.Kill(realUnlockButton);
		coinUnlockButton.localScale = shakeInitScale;
		realUnlockButton.localScale = shakeInitScale;
		
		HOTween.To(coinUnlockButton,shakeDuration,new TweenParms().Prop("localScale",shakeScaleValue).Loops(2,LoopType.Yoyo).Ease(easeType));
		HOTween.To(realUnlockButton,shakeDuration,new TweenParms().Prop("localScale",shakeScaleValue).Loops(2,LoopType.Yoyo).Ease(easeType));
	}
}
