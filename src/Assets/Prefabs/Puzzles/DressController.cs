/*
 * Cycles four dresses down into view and back out, with short random windows in which a click
 * succeeds. A success stops the cycle, plays the pass sound and loads nextScene. A click outside a
 * window plays the error sound. canChoice is opened and closed by ShowPuzzle's sequence and read
 * by Update.
 */
using UnityEngine;
using DG.Tweening;

public class DressController : MonoBehaviour {

	public GameObject body;
	public GameObject[] dressArray;
	public string nextScene;
	int currentDress;
	float puzzleDuration;
	bool canChoice;

	Sequence seq;

	AudioSource ausError;
	AudioSource ausCorrect;
	AudioSource ausPass;

	bool isComplete;
	Vector3 dressPos = new Vector3(4.55f, -0.2843f, 10f);

	// Use this for initialization
	void Start () {
		ausError = GetComponents<AudioSource>()[0];
		ausCorrect = GetComponents<AudioSource>()[1];
		ausPass = GetComponents<AudioSource>()[2];

		StartInput();
	}

	private void StartInput() {
		// Needs at least four dresses, each parked at y 15 before entering.
		for (int index = 0; index < 4; index++) {
			dressArray[index].transform.position = new Vector3(dressArray[index].transform.position.x, 15, dressArray[index].transform.position.z);
		}
		// Each 3s loop brings a dress in, calls ShowPuzzle at 1s and moves the dress out at 2s. At
		// 3s it advances the index, wrapping from 3 back to 0.
		seq = DOTween.Sequence();
		seq.AppendCallback(CurrentDressIn);
		seq.AppendInterval(1f);
		seq.AppendCallback(ShowPuzzle);
		seq.AppendInterval(1f);
		seq.AppendCallback(CurrentDressOut);
		seq.AppendInterval(1f);
		seq.AppendCallback( delegate {
			currentDress++;
			if (currentDress > 3) {
				currentDress = 0;
			}
			Debug.Log (currentDress);
		});

		seq.SetLoops(-1);
		body.GetComponent<BodyController> ().ChangeFaceType (Const.FaceType.ftHard);
	}

	void ShowPuzzle() {
		// The int overload excludes the maximum, so the value is 0 to 4 and a window opens only
		// for 0 or 1, a 2 in 5 chance.
		int chanceNumber = Random.Range (0, 5);
		if (chanceNumber > 1) {
			return;
		}
		body.GetComponent<BodyController> ().ChangeFaceType (Const.FaceType.ftEn);
		puzzleDuration = Random.Range (0.1f, 0.5f);
		canChoice = true;
		Sequence seq = DOTween.Sequence ();
		seq.AppendInterval (puzzleDuration);
		seq.AppendCallback(()=>{
			// Skipped after a success so the closing callback does not switch the face back.
			if (!isComplete) {
				canChoice = false;
				body.GetComponent<BodyController> ().ChangeFaceType (Const.FaceType.ftHard);
			}
		});
	}

	void CurrentDressIn() {
		dressArray [currentDress].transform.DOMoveY (0, 1f);
	}

	void CurrentDressOut() {
		// Copied so the completion callback resets the dress that moved out, even if currentDress
		// has advanced by then.
		int dress = currentDress;
		dressArray [currentDress].transform.DOMoveY (-15, 1).OnComplete (()=>{
			dressArray [dress].transform.position = new Vector3(dressArray [dress].transform.position.x, 15, dressArray [dress].transform.position.z);
		});

	}

	// Update is called once per frame
	void Update () {
		if (isComplete) {
			return;
		}
		
		if (Input.GetMouseButtonDown (0)) {
			if (canChoice) {
				Debug.Log ("ok");
				isComplete = true;
				body.GetComponent<BodyController> ().ChangeFaceType (Const.FaceType.ftEn);
				seq.Kill ();
				seq = DOTween.Sequence ();
				seq.AppendCallback (() => {
					ausPass.Play ();
				});
				seq.AppendInterval (1f);
				seq.AppendCallback (() => {
					Const.loadNextScene (nextScene, true);

				});
			}else {
				Debug.Log ("fail");
				ausError.Play();
			}
		}
	}
}
