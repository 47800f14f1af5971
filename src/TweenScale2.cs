/*
 * Tweens the transform's localScale with HOTween, either automatically on Start or on demand
 * through DoChangeScale.
 */
using UnityEngine;
using Holoville.HOTween;

public class TweenScale2 : MonoBehaviour
{

    public bool autoPlay = true;
    public Vector3 targetScale = Vector3.one;
    public float duration = 0.5f;
    public EaseType type;
    public bool isRelactive = true;
    public bool isLoop = true;
    public LoopType loopType;

    // Use this for initialization
    void Start()
    {
        if (autoPlay)
        {
            // With isRelactive set, targetScale is added to the current scale. Passing -1 loops
            // repeats the tween without end.
            HOTween.To(transform, duration,
                new TweenParms().Prop("localScale", targetScale, isRelactive).Loops(isLoop ? -1 : 1, loopType).Ease(type));
        }
    }

    public void DoChangeScale(Vector3 _targetScale, float _time = 0.5f)
    {
        // Tweens to an absolute, non-relative scale with linear easing and plays once.
        HOTween.To(transform, _time,
                     new TweenParms().Prop("localScale", _targetScale, false).Ease(EaseType.Linear));
    }
}
