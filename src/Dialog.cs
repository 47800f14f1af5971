/*
 * Shows one modal dialog built from a Resources prefab. AddInfo destroys any existing dialog,
 * places the new one a unit further along z than the tk2d camera, and sets its text, size and
 * callbacks. It then shows either the ok button or the yes/no pair. The body pops in with a tween,
 * and yes, no and ok send the stored method name to the target before the dialog destroys itself.
 */
using UnityEngine;
using Holoville.HOTween;

public class Dialog : MonoBehaviour {
	/// <summary>
	/// Holds the current dialog, so a new AddInfo call replaces it instead of stacking.
	/// </summary>
	private static Dialog sington;
    public EasyFontTextMesh info;
    public Transform body;
    public GameObject messTarget;
    public string messFunction;
    public string noFunction;
    public tk2dButton yes;
    public tk2dButton no;
    public tk2dButton ok;
    public tk2dButton otherButton;
	public float scale = 1.1f;
	public float scaleTime = 1.0f;
	public EaseType easeType;

	// Use this for initialization
	void Start () {
        body.localScale = new Vector3(0, 0, 0);

        HOTween.To(body, 0.5f, new TweenParms().Prop("localScale", new Vector3(1, 1, 1))
                                               .Ease(EaseType.EaseOutBack)
                                               .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        yes.ButtonPressedEvent += OnYes;
        no.ButtonPressedEvent += OnNo;
        // ok uses the no handler, so a tip's ok sends noFunction when one was given.
        ok.ButtonPressedEvent += OnNo;
        otherButton.ButtonPressedEvent += OnOtherButton;
	}
    void OnYes(tk2dButton evt)
    {
        messTarget.SendMessage(messFunction);
        Destroy(gameObject);
    }
    void OnNo(tk2dButton evt)
    {
        // An empty noFunction means no callback is sent.
        if (noFunction != string.Empty)
        {
            messTarget.SendMessage(noFunction);
        }
        Destroy(gameObject);
    }
	void OnOtherButton(tk2dButton evt)
	{
		// Kills any running tween on this transform and resets the scale before pulsing out to
		// scale and back once.
		HOTween.Kill(transform);
		transform.localScale = Vector3.one;
		HOTween.To(transform, scaleTime, new TweenParms().Prop("localScale",Vector3.one * scale)
		                                                 .Ease(easeType)
		                                                 .Loops(2, LoopType.YoyoInverse));
	}

    /// <summary>
    /// 添加弹据窗口
    /// </summary>
    /// <param name="target">目标</param>
    /// <param name="info">内容</param>
    /// <param name="yesFunction">yes调用的方法名</param>
    /// <param name="nofunction">no调用的方法名</param>
    /// <param name="txtsize">字体大小</param>
    /// <param name="isTip">是不是tip框</param>
    public static void AddInfo(GameObject target, string info, string yesFunction = "", float txtsize = 0.25f, bool isTip = false, string nofunction = "")
    {
		if(sington != null)
		{
			Destroy(sington.gameObject);
		}
        sington = ((GameObject)Instantiate(Resources.Load("Dialog"))).GetComponent<Dialog>();

        Vector3 camPosition = GameObject.Find("tk2dCamera").transform.position;
        camPosition.z++;
        sington.transform.position = camPosition;
        sington.info.Text = info;
        sington.info.Size = txtsize;
        sington.messTarget = target;
        sington.messFunction = yesFunction;
        sington.noFunction = nofunction;

        if (isTip)
        {

            // The buttons are hidden by zero scale, not by being deactivated.
            sington.ok.transform.localScale = new Vector3(1, 1, 1);
            sington.yes.transform.localScale = new Vector3(0, 0, 0);
            sington.no.transform.localScale = new Vector3(0, 0, 0);
        }
        else
        {
            sington.ok.transform.localScale = new Vector3(0, 0, 0);
            sington.yes.transform.localScale = new Vector3(1, 1, 1);
            sington.no.transform.localScale = new Vector3(1, 1, 1);
        }
    }
}
