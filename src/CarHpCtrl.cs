/*
 * Shows a health bar for showTime seconds after each SetHp call, scaling its sprite by the value
 * and colouring it by thresholds. While the bar is shown, the scene UI positions it every frame
 * from target and offset.
 */
using UnityEngine;

public class CarHpCtrl : MonoBehaviour {
    public Transform target;
    public Vector3 offset;
	public tk2dSprite hpsprite;
	bool isShow;
	public float showTime = 2;
	// Use this for initialization
	void Start () {
		
        hpsprite.color = Color.green;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isShow)
		{
            GameRunCtrl.GetSingle().ui.ShowSceneUI(target, transform, offset);
		}
		else
		{
			transform.localScale = new Vector3(0,0,0);
		}




	}
	void EndShow()
	{
		isShow = false;
        transform.localScale = new Vector3(0, 0, 0);
        transform.localPosition = new Vector3(0, 0, 0);
	}
	public void SetHp(float hp)
	{
		if(!isShow)
		{
            transform.localScale = new Vector3(1, 1, 1);
			isShow = true;		
			Invoke("EndShow",showTime);
		}
		else
		{
			// Restarts the hide timer, so the bar stays up until showTime after the latest update.
			CancelInvoke("EndShow");
			Invoke("EndShow", showTime);
		}
		if(hp <  0)
		{
			hp= 0;
		}
		hpsprite.scale = new Vector3(hp,1,1);

        // A value of 0.5 gives yellow and 0.2 gives red; at exactly 0 no branch matches and the
        // previous colour stays.
        if (hp > 0.7)
        {
            hpsprite.color = Color.green;
        }
        else if (hp > 0.3)
        {
             hpsprite.color = Color.yellow;
        }
        else if (hp > 0)
        {
             hpsprite.color = Color.red;
        }
	}

}
