/*
 * Runs the vertical form of the click-timing game: the mover rises and falls along the progress
 * bar's height, and a left click must land while its y is inside the range sprite's vertical
 * bounds. A hit centres the mover on the bar, plays the pass sound and loads nextScene one second
 * later. A miss drops the mover and restarts the sweep. isComplete turns input off after the first
 * hit.
 */
using DG.Tweening;
using UnityEngine;

public class InputController4 : MonoBehaviour
{

    public GameObject progressBar;
    public GameObject mover;
    public GameObject range;

    public string nextScene;

    private Sequence seq;
    private Vector3 originPos;
    private float currentPercent;

    private AudioSource ausError;
    private AudioSource ausCorrect;
    private AudioSource ausPass;
    private bool isComplete = false;
    
    void Start ()
    {
        // The start point is the bar's horizontal centre at its bottom edge, taken from
        // world-space sprite bounds.
        originPos = new Vector3(progressBar.GetComponent<SpriteRenderer>().bounds.center.x,
            progressBar.GetComponent<SpriteRenderer>().bounds.min.y, 
            progressBar.GetComponent<SpriteRenderer>().bounds.min.z);
        mover.transform.position = originPos;

        // This needs at least three AudioSource components on this GameObject, in the order error,
        // correct, pass; ausCorrect is not played in this class.
        ausError = GetComponents<AudioSource>()[0];
        ausCorrect = GetComponents<AudioSource>()[1];
        ausPass = GetComponents<AudioSource>()[2];
        StartInput();
    }

    private void StartInput()
    {
        seq = DOTween.Sequence().SetEase(Ease.Linear);

        seq.Append(mover.transform.DOMoveY(progressBar.GetComponent<SpriteRenderer>().bounds.max.y, 1f, false))
            .Append(mover.transform.DOMoveY(progressBar.GetComponent<SpriteRenderer>().bounds.min.y, 1f, false))
            .SetLoops(-1);
    }
    
    void Update () {

        if (isComplete)
        {
            return;
        }
        
        if (Input.GetMouseButtonDown(0))
        {
            
            float rangeMin = range.GetComponent<SpriteRenderer>().bounds.min.y;
            float rangeMax = range.GetComponent<SpriteRenderer>().bounds.max.y;

            // The bounds are exclusive: with a range from -1 to 1, a y of 0.5 hits and a y of 1
            // misses.
            if (mover.transform.position.y < rangeMax)
            {
                if (mover.transform.position.y > rangeMin)
                {
                    Debug.Log("ok");
                    mover.transform.DOMove(progressBar.transform.position, 0.3f);
                    isComplete = true;
                    seq.Kill(false);

                    // The seq field is reused for the success timeline, which plays the pass sound
                    // at once and then loads the scene after 1 second; input is already off, so
                    // Update never pauses or restarts this sequence.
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
                            // Restart rewinds the y sweep, and originPos then puts the mover back
                            // at the bar's bottom centre.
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
