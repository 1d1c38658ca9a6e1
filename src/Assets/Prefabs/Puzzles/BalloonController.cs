/*
 * Runs a balloon-pumping mini-game in which a mover sweeps back and forth across a progress bar.
 * Each click reads the mover's position along the bar as a fraction and adds it to the current
 * balloon's gas. Going past 1 explodes the balloon and resets its gas, so the same balloon is
 * retried. Ending above 0.9 without passing 1 moves on to the next balloon. After the fourth
 * balloon, input stops and a timed sequence plays the pass clip and loads nextScene. currentGas,
 * currentBalloon and the looping seq are shared between Update and the tween callbacks.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

public class BalloonController : MonoBehaviour {

	public GameObject[] balloonArray;
	public GameObject[] bubbleArray;
	public GameObject progressBar;
	public GameObject mover;
	public GameObject range;
	public GameObject[] explosionArray;
	public string nextScene;
	public AudioClip levelpass;
	/// <summary>
	/// Holds each balloon's starting position, recorded in Start. Rises and resets are computed
	/// from this base rather than from wherever the balloon currently is.
	/// </summary>
	List<Vector3> originArray = new List<Vector3>();

	float currentPercent;
	float currentGas = 0.1f;
	int currentBalloon;

	Sequence seq;

	AudioSource aus;
	AudioSource ausCorrect;

	bool isComplete;

	// Use this for initialization
	void Start () {
		// Puts the mover at the left edge of the bar's world bounds, vertically centred on the
		// bar.
		var progressBarBounds = progressBar.GetComponent<SpriteRenderer>().bounds;
		var pos = new Vector3(progressBarBounds.min.x, progressBarBounds.center.y, progressBarBounds.min.z);
		mover.transform.position = pos;

		for (int index = 0; index < balloonArray.Length; index++) {
			originArray.Add(balloonArray[index].transform.position);
		}

		// Needs at least two AudioSources on this object. The first plays on every pump and later
		// the pass clip, and the second plays when a balloon is filled.
		aus = GetComponents<AudioSource>()[0];
		ausCorrect = GetComponents<AudioSource>()[1];
		StartInput();
	}

	private void StartInput() {
		seq = DOTween.Sequence();

		seq.SetEase (Ease.Linear);
		// Linear sweep of 1s to the right edge and 1s back, repeated forever by SetLoops(-1).
		seq.Append(mover.transform.DOLocalMoveX(progressBar.GetComponent<SpriteRenderer>().bounds.max.x, 1));
		seq.Append(mover.transform.DOLocalMoveX(progressBar.GetComponent<SpriteRenderer>().bounds.min.x, 1));

		seq.SetLoops(-1);
	}
	
	// Update is called once per frame
	void Update () {
		if (isComplete) {
			return;
		}
		if (Input.GetMouseButtonDown(0)) {
			// Fraction of the bar covered by the mover; for example, with bounds from 0 to 4 and
			// the mover at 3, it gives 0.75.
			currentPercent = Mathf.Abs((mover.transform.position.x - progressBar.GetComponent<SpriteRenderer>().bounds.min.x) / (progressBar.GetComponent<SpriteRenderer>().bounds.max.x - progressBar.GetComponent<SpriteRenderer>().bounds.min.x));
			Debug.Log(currentPercent);
			// Overflow check. With the initial gas of 0.1 and a click at 0.95, the total is 1.05,
			// so the balloon explodes.
			if (currentGas + currentPercent > 1) {
				Debug.Log("explosion");
				// Each balloon index 0 to 3 has its own explosion trigger name, and any other
				// index fires no trigger.
				switch (currentBalloon) {
					case 0:
						explosionArray[currentBalloon].GetComponent<Animator>().SetTrigger("ExplosionL");
						break;
					case 1:
						explosionArray[currentBalloon].GetComponent<Animator>().SetTrigger("ExplosionO");
						break;
					case 2:
						explosionArray[currentBalloon].GetComponent<Animator>().SetTrigger("ExplosionV");
						break;
					case 3:
						explosionArray[currentBalloon].GetComponent<Animator>().SetTrigger("ExplosionE");
						break;
				}
				explosionArray[currentBalloon].GetComponent<AudioSource>().Play();
				// After an explosion the retry starts from 0 gas rather than the initial 0.1. The
				// bubble shrinks and the balloon drops back to its origin.
				currentGas = 0;
				Sequence mySequence = DOTween.Sequence();
				mySequence.Append(bubbleArray[currentBalloon].transform.DOScale (0.1f, 0.2f));
				mySequence.AppendInterval(0.5f);
				mySequence.Append(balloonArray[currentBalloon].transform.DOMoveY (originArray[currentBalloon].y, 0.2f));
			}
			else {
				currentGas += currentPercent;
				Debug.Log("currentGas:" + currentGas);
				// Holds the mover still while the bubble grows and resumes the sweep when the grow
				// tween completes.
				seq.Pause();
				bubbleArray[currentBalloon].transform.DOScale (currentGas, 0.2f).OnComplete(delegate() {
					seq.Play();
				});
				Debug.Log("y:" + originArray[currentBalloon].y);
				Sequence mySequence = DOTween.Sequence();
				mySequence.Append(balloonArray[currentBalloon].transform.DOShakeRotation(0.2f, 5, 2, 10));
				// The balloon rises 5 units per unit of gas; for example, a gas of 0.6 puts it 3
				// units above its origin.
				mySequence.Append(balloonArray[currentBalloon].transform.DOMoveY (originArray[currentBalloon].y + 5 * currentGas, 0.2f));
				aus.Play();
				// Success window: the gas is above 0.9 and, from the check above, at most 1. The
				// bubble flashes grey and white four times, 0.8s in all.
				if (currentGas > 0.9f) {
					ausCorrect.Play ();
					Sequence myGlow = DOTween.Sequence();
					for (int index = 0; index < 4; index++) {
						myGlow.Append (bubbleArray[currentBalloon].GetComponent<SpriteRenderer> ().DOColor(new Color(0.5f, 0.5f, 0.5f), 0.1f));
						myGlow.Append (bubbleArray[currentBalloon].GetComponent<SpriteRenderer> ().DOColor(new Color(1, 1, 1), 0.1f));
					}
					currentGas = 0;
					currentBalloon++;
					// Four balloons are assumed here. The looping sweep is replaced by a win
					// sequence: wait 1s, play the pass clip, wait 1s, then load the scene.
					if (currentBalloon >= 4) {
						Debug.Log("win");
						isComplete = true;
						seq.Kill();
						seq = DOTween.Sequence();
						seq.AppendInterval(1f);
						seq.AppendCallback(()=>{
							aus.clip = levelpass;
							aus.Play();
						});
						seq.AppendInterval(1f);
						seq.AppendCallback(()=>{
							Const.loadNextScene (nextScene, true);
						});

					}
				}

			}
			
		}
	}

	
}
