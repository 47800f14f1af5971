using UnityEngine;

public class TargetPaper : MonoBehaviour {
	public tk2dSprite photo;
	public tk2dTextMesh moneytxt;
	
	// Shows the level's target photo and its reward money.
	public void ResetPhoto(string target, int money) {
		photo.SetSprite(target);
		moneytxt.text = "$" + money;
		moneytxt.Commit();
	}
}
