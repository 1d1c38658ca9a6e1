/*
 * Runs a finger-ring timing game: once StartInput is called from elsewhere, the mover tours five
 * fixed local points, and a left click must come when it is near the middle one. A hit snaps the
 * mover there, shows a happy face, plays the pass sound and loads nextScene a second later. A miss
 * drops the mover, shows the speaking face and restarts the tour. All face changes go through the
 * body's BodyController.
 */
using System;
using DG.Tweening;
using UnityEngine;

public class RingGameController : MonoBehaviour
{

    public GameObject body;

    public GameObject mover;
    
    private Sequence seq;
    private AudioSource ausError;
    private AudioSource ausCorrect;
    private AudioSource ausPass;
    private bool isComplete = false;

    public String nextScene;

    private Vector3 finger1 = new Vector3(-1.84f, -0.15f, -1.0f);
    private Vector3 finger2 = new Vector3(-0.46f, -0.58f, -1.0f);
    private Vector3 finger3 = new Vector3(0.45f, -0.4528f, -1.0f);
    private Vector3 finger4 = new Vector3(1.22f, -0.32f, -1.0f);
    private Vector3 finger5 = new Vector3(1.91f, -0.45f, -1.0f);
    
    
    void Start()
    {
        ausError = GetComponents<AudioSource>()[0];
        ausCorrect = GetComponents<AudioSource>()[1];
        ausPass = GetComponents<AudioSource>()[2];
        // Input stays off until StartInput runs, because Update returns early while isComplete is
        // true.
        isComplete = true;

    }
	
    public void StartInput()
    {
        float fingerTime = 1.0f;
        seq = DOTween.Sequence();
        // Each leg takes 1 second with InOutSine easing, so one tour of the five points lasts 5
        // seconds before it loops.
        seq.Append(mover.transform.DOLocalMove(finger1, fingerTime, false).SetEase(Ease.InOutSine))
            .Append(mover.transform.DOLocalMove(finger2, fingerTime, false).SetEase(Ease.InOutSine))
            .Append(mover.transform.DOLocalMove(finger3, fingerTime, false).SetEase(Ease.InOutSine))
            .Append(mover.transform.DOLocalMove(finger4, fingerTime, false).SetEase(Ease.InOutSine))
            .Append(mover.transform.DOLocalMove(finger5, fingerTime, false).SetEase(Ease.InOutSine))
            .SetLoops(-1);
        body.GetComponent<BodyController>().ChangeFaceType(Const.FaceType.ftMove);
        isComplete = false;
    }

    void Update()
    {
        if (isComplete)
        {
            return;
        }
        
        if (Input.GetMouseButtonDown(0))
        {

            // Converting to Vector2 drops z, so only x and y count; for example, at (0.5, -0.5)
            // the distance to finger3 is about 0.07, which is a hit.
            if (Vector2.Distance(mover.transform.localPosition, finger3) < 0.2f )
            {
                Debug.Log("ok");
                mover.transform.DOLocalMove(finger3, 0.3f, false);
                isComplete = true;
                body.GetComponent<BodyController>().ChangeFaceType(Const.FaceType.ftHappy);
                seq.Kill(false);
                
                seq = DOTween.Sequence();
                seq.AppendCallback(() =>
                {
                    ausPass.Play();
                });
                seq.AppendInterval(1.0f);
                seq.AppendCallback(() =>
                {
                    Const.loadNextScene(nextScene,true);   
                });
            }
            else
            {
                Debug.Log("error");
                ausError.Play();
                seq.Pause();
                mover.transform.DOLocalMoveY(-10f, 1f).SetEase(Ease.InBack)
                    .OnComplete(() =>
                    {
                        seq.Restart(true);
                        body.GetComponent<BodyController>().ChangeFaceType(Const.FaceType.ftMove);
                    });
                // This line runs at once, before the drop ends; the OnComplete handler above then
                // switches the face back to the moving one.
                body.GetComponent<BodyController>().ChangeFaceType(Const.FaceType.ftSpeak);
            }
        }
    }


}
