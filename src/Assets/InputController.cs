/*
 * Pulses the mover's scale between 1 and 2 forever, and on each left click logs whether the pulse
 * was caught near its small end.
 */
using DG.Tweening;
using UnityEngine;

public class InputController : MonoBehaviour {

    public GameObject mover;

    void Start () {
        StartInput();
    }

    void StartInput()
    {
        Sequence moverSeq = DOTween.Sequence();

        moverSeq.Append(mover.transform.DOScale(2, 1f).SetEase(Ease.InOutSine))
            .Append(mover.transform.DOScale(1, 1f).SetEase(Ease.InOutSine))
            .SetLoops(-1);
    }

    void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            // Only the x scale is tested against 1.2, so a click at scale 1.1 logs ok and a click
            // at 1.5 logs error.
            if (mover.transform.localScale.x < 1.2f)
            {
                Debug.Log("ok");
            }
            else
            {
                Debug.Log("error");
            }
        }
        
    }
}
