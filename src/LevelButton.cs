/*
 * Draws one button in the level list. Start loads the Level prefab for this level from Resources
 * to read its reward and first mission photo, then shows earned stars and lock state from
 * PlayerPrefs. LevelSelectCtrl switches buttons between SetNoOpen and SetOpen and reads islock,
 * level, target and money.
 */
using UnityEngine;

public class LevelButton : MonoBehaviour {
	public MailAnimator noOpen;
	public MailAnimator open;
	
	public Transform lockObj;
	public tk2dSprite[] stars;
	public tk2dTextMesh leveltxt;
	
	public int level = 1;
	public int money = 1000;
	public string target = "c0";
	
	public bool islock;
	// Use this for initialization
	
	
	
	
	void Start () {
		// For level 4 this loads the Resources prefab "Level4"; that prefab needs a MissionCtrl
		// with at least one mission.
		MissionCtrl ms =((GameObject) Resources.Load("Level"+level)).GetComponent<MissionCtrl>();
		money = ms.money;
		target = ms.missionList[0].photoname;
		// Writes the unlock key for level 1 on each start, so the first level is always open.
		PlayerPrefs.SetInt("Level"+1,1);
		
		// The "00" format pads single digits, so level 5 shows as "05".
		leveltxt.text = level.ToString("00");
		leveltxt.Commit();
		// Stars not earned stay visible but grey.
		if(PlayerPrefs.GetInt("Level"+level+"Star1",0) == 0)
		{
			stars[0].color = new Color(0.5f,0.5f,0.5f,1);
		}
		if(PlayerPrefs.GetInt("Level"+level+"Star2",0) == 0)
		{
			stars[1].color = new Color(0.5f,0.5f,0.5f,1);
		}
		if(PlayerPrefs.GetInt("Level"+level+"Star3",0) == 0)
		{
			stars[2].color = new Color(0.5f,0.5f,0.5f,1);
		}
		// Every button starts unselected; SetLock then overrides the visuals for levels with no
		// unlock flag saved.
		SetNoOpen();
		
		if(PlayerPrefs.GetInt("Level"+level,0) == 0)
		{
			SetLock();
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void SetLock()
	{
		stars[0].scale = Vector3.zero;
		stars[1].scale = Vector3.zero;
		stars[2].scale = Vector3.zero;
		lockObj.localScale = Vector3.one;
		noOpen.Show();
		open.Hide();
		
		// In the debug build a locked level looks locked but islock stays false, so it can still
		// be picked.
		if(!Main.Sington().DebugVersion)
		{
			islock = true;
		}
	}
	/// <summary>
	/// SetNoOpen and SetOpen differ only in which of the noOpen and open animators is shown.
	/// </summary>
	public void SetNoOpen()
	{
		stars[0].scale = Vector3.one * 0.57f;
		stars[1].scale = Vector3.one * 0.57f;
		stars[2].scale = Vector3.one * 0.57f;
		lockObj.localScale = Vector3.zero;
		noOpen.Show();
		open.Hide();
	}
	public void SetOpen(){		 
		stars[0].scale = Vector3.one * 0.57f;
		stars[1].scale = Vector3.one * 0.57f;
		stars[2].scale = Vector3.one * 0.57f;
		lockObj.localScale = Vector3.zero;
		noOpen.Hide();
		open.Show();
	}
	
}
