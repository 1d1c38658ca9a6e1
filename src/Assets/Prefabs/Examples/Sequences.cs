using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

/// <summary>
/// Sequence examples showing how to combine more tweens together and treat them like a single one.
/// </summary>
public class Sequences : MonoBehaviour {

    public Transform target;

    // Use this for initialization
    void Start()
    {
        // Duration() is read after the first three tweens exist: 1 s of joined move and rotate
        // plus 1 s of scale gives 2 s.
        Sequence seq = DOTween.Sequence();

        // Add a movement tween at the beginning
        seq.Append(target.DOMoveY(2f, 1));
        // Add a rotation tween running together with the previous one
        seq.Join(target.DORotate(new Vector3(0f, 135f, 0f), 1, RotateMode.Fast));
        // Add a scale tween as soon as the previous one is finished
        seq.Append(target.DOScaleY(0.2f, 1));
        // Insert a relative movement along X at the start, lasting as long as the whole Sequence
        seq.Insert(0, target.DOMoveX(4f, seq.Duration()).SetRelative());

        // Four yoyo loops run forward, back, forward, back, so the target ends in its starting
        // state.
        seq.SetLoops(4, LoopType.Yoyo);
    }

}
