/*
 * Manages a three-way control-scheme choice stored in PlayerPrefs under "Ctrl", defaulting to 2.
 * Init reads the stored value and calls the matching setter. Each setter saves its value, shows
 * "settingbg2" only on the chosen sprite, and tells the running game controller to refresh.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{
	
	public tk2dSprite ctrl1;
	public tk2dSprite ctrl2;
    public tk2dSprite ctrl3;
	/// <summary>
	/// Assigned in Awake, so GetInstance returns null until a Setting has woken, and the most
	/// recently woken one replaces any earlier one.
	/// </summary>
	private static Setting _instance;
	public static Setting GetInstance()
	{
		return _instance;
	}
    public void Awake()
	{
		_instance = this;
	}
	void Start()
	{
		Init();
	}
	public void Init()
	{
        // ctrl1 maps to stored value 1 and ctrl2 to 0. A value outside 0–2 leaves every sprite
        // unchanged.
        if (PlayerPrefs.GetInt("Ctrl", 2) == 1)
		{
			SetCtrl1();
		}
        if (PlayerPrefs.GetInt("Ctrl", 2) == 0)
		{
			SetCtrl2();
		}
        if (PlayerPrefs.GetInt("Ctrl", 2) == 2) {
            SetCtrl3();
        }
	}
	void OnCover()
	{
        ChangeScene.StartChange("Cover", 1);
	}
    private void SetCtrl1()
	{
        PlayerPrefs.SetInt("Ctrl", 1);
		ctrl1.SetSprite("settingbg2");
		ctrl2.SetSprite("settingbg1");
        ctrl3.SetSprite("settingbg1");
        FreshControlType();
	}
    private void SetCtrl2()
	{
        PlayerPrefs.SetInt("Ctrl", 0);
		ctrl1.SetSprite("settingbg1");
		ctrl2.SetSprite("settingbg2");
        ctrl3.SetSprite("settingbg1");
        FreshControlType();
	}
    private void SetCtrl3() {
        PlayerPrefs.SetInt("Ctrl", 2);
        ctrl1.SetSprite("settingbg1");
        ctrl2.SetSprite("settingbg1");
        ctrl3.SetSprite("settingbg2");
        FreshControlType();
    }

    public void FreshControlType()
    {
        // When no game controller exists, only the preference and sprites change.
        if (GameRunCtrl.GetSingle() != null)
        {
            GameRunCtrl.GetSingle().FreshControlType();
        }
    }
}
