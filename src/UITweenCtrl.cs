using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// The scene's panel switcher: scales a named panel to one or to zero, also while the game is
/// paused.
/// </summary>
public class UITweenCtrl : MonoBehaviour {
	private static UITweenCtrl single;
	
	public Transform[] panels;
	public float tweenTime = 0.3f;
	
	void Awake() {
		single = this;
	}
	
	public static UITweenCtrl SingTon() {
		return single;
	}
	
	public void Show(string panel) {
		TweenTo(panel,Vector3.one);
	}
	
	public void Hide(string panel) {
		TweenTo(panel,Vector3.zero);
	}
	
	void TweenTo(string panel, Vector3 scale) {
		for(int i = 0 ; i < panels.Length ; i++) {
			if(panels[i].name == panel) {
				HOTween.Kill(panels[i]);
				HOTween.To(panels[i],tweenTime,new TweenParms().Prop("localScale",scale)
				                                                .UpdateType(UpdateType.TimeScaleIndependentUpdate));
			}
		}
	}
}
