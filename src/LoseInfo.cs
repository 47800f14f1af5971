/*
 * Shows the lose message. Show collapses the object's vertical scale and plays a sound. After a
 * one-second delay it tweens the scale back open and the text toward the crash message.
 */
using UnityEngine;
using Holoville.HOTween;

public class LoseInfo : MonoBehaviour {
	public EasyFontTextMesh txt;
	// Use this for initialization
	void Start () {
		transform.localScale=new Vector3(1, 0, 1);
	}
	
	public void Show()
	{
		txt.Text="Y";
		Main.Sington().Play2DSound("keyborad",1,1.0f,1.2f);
		transform.localScale=new Vector3(1, 0, 1);
		HOTween.To( transform, 0.05f,new TweenParms().Prop( "localScale",new Vector3(1, 1, 1) ).Ease(EaseType.EaseOutExpo).Delay(1));
		HOTween.To( txt, 2f,new TweenParms().Prop( "Text","Your police car crashed!" ).Ease(EaseType.Linear).Delay(1.3f));
	}
}
