/*
 * Plays a card reveal. Show plays a sound, sets the photo sprite, stretches the card from a flat
 * line to full width and then full height, and tweens the text to info over two seconds after a
 * 0.4 s delay. Hide collapses the card to zero scale.
 */
using UnityEngine;
using Holoville.HOTween;

public class Card : MonoBehaviour {
	public EasyFontTextMesh txt;
    public tk2dSprite photos;
	// Use this for initialization
	void Start () {
	
	}
    public void Hide()
    {
        transform.localScale = Vector3.zero;
    }
    public void Show(string info, string photoname)
    {
		Main.Sington().Play2DSound("keyborad",1,1,0.4f,0);
		txt.Text = "N";
        photos.SetSprite(photoname);
		transform.localScale = new Vector3(0,0.01f,1);
		HOTween.To(txt, 2, new TweenParms().Prop("Text", info)
	                                        .Ease(EaseType.Linear)
	                                        .Delay(0.4f));
        // The height tween starts 0.1 s into the 0.3 s width tween, so the two tweens overlap.
        HOTween.To(transform, 0.3f, new TweenParms().Prop("localScale", new Vector3(1, 0.01f, 1))
                                                    .Ease(EaseType.EaseOutExpo));
        HOTween.To(transform, 0.3f, new TweenParms().Prop("localScale", new Vector3(1, 1, 1))
                                                    .Ease(EaseType.EaseOutExpo)
                                                    .Delay(0.1f));
    }
}
