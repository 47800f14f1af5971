/*
 * Runs the level list. Start lays the buttons out, scrolls to the current level and hooks their
 * clicks to OnLevel. Init then marks the current level open and disables the last lockLevelCount
 * buttons. Clicking an unlocked level makes it nowLevel and updates the target paper, and OnPlay
 * saves that choice to Main before loading the level.
 */
using UnityEngine;
using Holoville.HOTween;
public class LevelSelectCtrl : MonoBehaviour {
	public LevelButton[] levelButtonList;
	public int nowLevel;
	public int lockLevelCount = 30;
	
	public TargetPaper targetpaper;
	
	public Transform content;
	public tk2dUIScrollableArea area;
	public tk2dUIScrollbar bar;
	
	
	// Use this for initialization
	void Start () {
		for(int i = 0; i < levelButtonList.Length ; i++)
		{
			levelButtonList[i].GetComponent<tk2dUIItem>().OnClickUIItem += OnLevel;
			// Buttons are stacked down from the first one, 0.87 apart, whatever their scene
			// positions.
			levelButtonList[i].transform.localPosition = new Vector3(levelButtonList[0].transform.localPosition.x,
																levelButtonList[0].transform.localPosition.y - 0.87f *  i,
																levelButtonList[0].transform.localPosition.z
																);
		}  
 
		
		// Scrolls so the current level is near the top, capped at level 38; nowLevel 5 moves
		// content up by 4 * 0.87 = 3.48.
		content.Translate(0,(Mathf.Min(Main.Sington().nowLevel,38)-1)*0.87f,0);
		
		nowLevel = Main.Sington().nowLevel;
		// Reads TotalLevelCount before it is reassigned below, so the bar uses the value Main
		// already held.
		bar.SetScrollPercentWithoutEvent((float)Main.Sington().nowLevel/Main.Sington().TotalLevelCount);
		// Deferred by Invoke rather than called here, so the buttons' own Start, which sets islock
		// and resets their visuals, can run first.
		Invoke("Init",0.01f);
		// With 50 buttons and lockLevelCount 30, this gives 20; the clamp keeps it from going
		// below 0.
		Main.Sington().TotalLevelCount = Mathf.Clamp(levelButtonList.Length - lockLevelCount , 0 , levelButtonList.Length);
	}
	void Init(){ 
		OpenByIndex(Main.Sington().nowLevel);
		// Walks down from the last button, disabling clicks on at most lockLevelCount buttons;
		// with 50 and 30 those are indices 49 to 20.
		for (int i = levelButtonList.Length - 1; i >= 0 && i >= levelButtonList.Length - lockLevelCount; i--)
        {
			tk2dUIItem b = levelButtonList[i].gameObject.GetComponent<tk2dUIItem>();
			if(b!=null){
					b.enabled = false;
            }
		}
	}
	void OnPlay()
	{
		Main.Sington().nowLevel = nowLevel;
		Main.Sington().SetNewNowLevel();
		GameRunCtrl.LoadCurrentLevel();
	}
	void OnShop(){
		ChangeScene.StartChange("Shop",1);
    }
	void OnBack()
	{
		ChangeScene.StartChange("CarSelect",1);
	}
	void OnLevel(tk2dUIItem evt)
	{
		LevelButton l = evt.GetComponent<LevelButton>();
		// Clicking the already open level does nothing; a locked one only shows the dialog.
		if(l.level != nowLevel && l.islock == false)
		{
			nowLevel = l.level;
			OpenByIndex(nowLevel);
		}
		if(l.islock)
		{
			Dialog.AddInfo(gameObject,"LOCKED!\nPlease complete the previous mission first.","",0.2f,true,"");
		}

	}
	/// <summary>
	/// Matches by each button's level number, not by array position. Unlocked buttons drop back to
	/// unselected first, so only the matching one is shown open.
	/// </summary>
	void OpenByIndex(int index)
	{
		 
		for(int i = 0 ; i < levelButtonList.Length ; i++)
		{
			if(!levelButtonList[i].islock)
			{
				levelButtonList[i].SetNoOpen();
			}
			if(levelButtonList[i].level == index)
			{
				levelButtonList[i].SetOpen();
				targetpaper.ResetPhoto(levelButtonList[i].target,levelButtonList[i].money);
			}
		} 
	} 

	
	// Update is called once per frame
	void Update () {
	  	if(Input.GetKeyUp(KeyCode.Escape)) {
			OnBack();
		}
	}	
		 
} 
