/*
 * Shows or hides its own object by switching it active or inactive.
 */
using UnityEngine;

public class MailAnimator : MonoBehaviour {
	public void Show() {
		gameObject.SetActive(true);
	}
	
	public void Hide() {
		gameObject.SetActive(false);
	}
}
