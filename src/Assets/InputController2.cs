/*
 * Runs a timing game in which the mover sweeps across the progress bar's width, and a left click
 * must come while its x is inside the range sprite's horizontal bounds. A hit stops the sweep,
 * centres the mover on the bar and activates nextGame if it is set. A miss drops the mover and
 * then restarts the sweep. isComplete turns input off after the first hit.
 */
using DG.Tweening;
using UnityEngine;

public class InputController2 : MonoBehaviour
{

    public GameObject progressBar;
    public GameObject mover;
    public GameObject range;

    public GameObject nextGame;

    private Sequence seq;
    private Vector3 originPos;
    private float currentPercent;

    private AudioSource ausError;
    private AudioSource ausCorrect;
    
    private bool isComplete = false;
    
    void Start ()
    {
        // The start point is the bar's left edge at its vertical centre, taken from the rendered
        // sprite bounds in world space.
        originPos = new Vector3(progressBar.GetComponent<SpriteRenderer>().bounds.min.x,
            progressBar.GetComponent<SpriteRenderer>().bounds.center.y, 
            progressBar.GetComponent<SpriteRenderer>().bounds.min.z);
        Debug.Log("X:" + progressBar.GetComponent<SpriteRenderer>().bounds.min.x);
        mover.transform.position = originPos;

        // Sounds are picked by component order on this GameObject: the first AudioSource is the
        // error sound and the second is the success sound.
        ausError = GetComponents<AudioSource>()[0];
        ausCorrect = GetComponents<AudioSource>()[1];
        
        StartInput();
    }

    private void StartInput()
    {
        seq = DOTween.Sequence().SetEase(Ease.Linear);

        Bounds progressBarBounds = progressBar.GetComponent<SpriteRenderer>().bounds;
        Debug.Log(progressBarBounds.max.x + "," + progressBar.GetComponent<SpriteRenderer>().bounds.min.x);
        seq.Append(mover.transform.DOMoveX(progressBar.GetComponent<SpriteRenderer>().bounds.max.x, 1f, false))
            .Append(mover.transform.DOMoveX(progressBar.GetComponent<SpriteRenderer>().bounds.min.x, 1f, false))
            .SetLoops(-1);
    }
    
    void Update () {

        if (isComplete)
        {
            return;
        }
        
        if (Input.GetMouseButtonDown(0))
        {
            
            float rangeMin = range.GetComponent<SpriteRenderer>().bounds.min.x;
            float rangeMax = range.GetComponent<SpriteRenderer>().bounds.max.x;

            // Both bounds are exclusive: with a range from 1.0 to 2.0, an x of 1.5 hits, while an
            // x of 1.0 or 2.0 misses.
            if (mover.transform.position.x < rangeMax)
            {
                if (mover.transform.position.x > rangeMin)
                {
                    Debug.Log("ok");
                    isComplete = true;
                    ausCorrect.Play();
                    // Passing false stops the sweep where it is instead of jumping it to its end,
                    // so the 0.3-second move to the bar's centre starts from the click point.
                    seq.Kill(false);
                    mover.transform.DOMove(progressBar.transform.position, 0.3f);
                    if (nextGame != null)
                    {
                        nextGame.SetActive(true);
                    }
                }
                else
                {
                    Debug.Log("error");
                    ausError.Play();
                    seq.Pause();
                    mover.transform.DOLocalMoveY(-10f, 1f).SetEase(Ease.InBack)
                        .OnComplete(() =>
                        {
                            // Restart only rewinds the x tweens, so the position is then set back
                            // to originPos to undo the downward drop on y.
                            seq.Restart(true);
                            mover.transform.position = originPos;
                        });
                }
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
                        mover.transform.position = originPos;
                    });
            }
        }

    }
}
