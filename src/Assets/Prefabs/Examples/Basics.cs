using UnityEngine;
using DG.Tweening;

/// <summary>
/// Basic examples showing a shortcut tween and a generic tween doing the same movement.
/// </summary>
public class Basics : MonoBehaviour {

    /// <summary>
    /// Both cubes get the same relative offset, duration and yoyo loop, so they should stay in
    /// step.
    /// </summary>
    public Transform cubeA;
    public Transform cubeB;

    void Start()
    {
        // Initialize DOTween without recycling, with safe mode and logging only errors
        DOTween.Init(false, true, LogBehaviour.ErrorsOnly);

        // Move cubeA back and forth forever with a relative shortcut tween
        cubeA.DOMove(new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
        // Move cubeB the same way with a generic tween
        DOTween.To(() => cubeB.position, x => cubeB.position = x, new Vector3(-2, 2, 0), 1).SetRelative().SetLoops(-1, LoopType.Yoyo);
    }

}
