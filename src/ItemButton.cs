/*
 * Item button with a cooldown mask: UseItem fills the 57-unit mask and tweens it to empty over
 * cdTime, while SetNumber shows the count and keeps the button disabled at zero.
 */
using UnityEngine;

public class ItemButton : MonoBehaviour {
	
	public tk2dTiledSprite mask;
	public float cdTime = 5.0f;
	public EasyFontTextMesh numbertext;
	
	public bool isCanUse = true;
	
	int numberCount = 0;
	
	void Start () {
		mask.dimensions = new Vector2(57,0);
		isCanUse = true;
	}
	
	public void UseItem() {
		mask.dimensions = new Vector2(57,57);
		Invoke("CDOver",cdTime);
		isCanUse = false;
		Holoville.HOTween.HOTween.To(mask,cdTime,new Holoville.HOTween.TweenParms().Prop("dimensions",new Vector2(57,0)).Ease(Holoville.HOTween.EaseType.Linear));
	}
	
	void CDOver() {
		isCanUse = true;
		SetNumber(numberCount);
	}
	
	public void SetNumber(int number) {
		numbertext.Text = "x"+number;
		if(number<=0) {
			isCanUse = false;
			Holoville.HOTween.HOTween.Kill(mask);
			mask.dimensions = new Vector2(57,57);
		}
		
		// Re-enables only when the count rises from zero; other changes leave a running cooldown
		// alone.
		if(number>0 && numberCount == 0){
			isCanUse = true;
			mask.dimensions = new Vector2(57,0);
		}
		numberCount = number;
	}
}
