/*
 * Shows the player's coin total and a short "+N" pop-up. Update rewrites the total from Main every
 * frame, so no other code has to refresh it; AddEffect starts the pop-up.
 */
using UnityEngine;
using Holoville.HOTween;

public class Coins : MonoBehaviour {
	
	public EasyFontTextMesh text;
	public EasyFontTextMesh addtext;
	// Use this for initialization
	void Start () {
	 	
	}
	
	// Update is called once per frame
	void Update () {
	    text.Text = "" + Main.Sington().coins;
	}		

	void OnShop()
	{
		ChangeScene.StartChange("Shop",1);
	}
	public void AddEffect(int count)
	{
		addtext.Text = "+" + count;
		// Position and colour are reset before tweening, so a second call restarts the pop-up from
		// the start point at full opacity.
		addtext.transform.localPosition = new Vector3(-0.253f,
													0,
													-0.16f);
		addtext.FontColorBottom = new Color(1,1,0,1);
		addtext.FontColorTop = new Color(1,1,0,1);
		
		// In 0.5 seconds the text rises by 0.16 while both gradient colours fade to alpha 0.
		HOTween.To(addtext.transform,0.5f,new TweenParms().Prop("localPosition",new Vector3(-0.253f,
																							0.16f,
																							-0.16f	)));
		HOTween.To(addtext,0.5f,new TweenParms().Prop("FontColorTop",new Color(1,1,0,0)));
		HOTween.To(addtext,0.5f,new TweenParms().Prop("FontColorBottom",new Color(1,1,0,0)));
	}
}
