/*
 * Plays an ending in pairs of slices: both slices in a pair grow to 0.8 over 5s while the first
 * fades over 3s, then the second fades over 1s. After the last pair, the next scene loads. Each
 * click spawns a randomly reddish heart that grows, fades and is destroyed.
 */
using UnityEngine;
using DG.Tweening;

public class EndController : MonoBehaviour {

	public GameObject[] sliceArray;
	public string nextScene;
	public GameObject heartPrefab;

	// Use this for initialization
	void Start () {
		StartInput();
	}
	
	private void StartInput() {
		Sequence seq = DOTween.Sequence();
		// Assumes an even number of slices; an odd count would index past the end.
		for (int index = 0; index < sliceArray.Length; index+=2) {
			seq.Append (sliceArray[index].transform.DOScale(0.8f, 5f));
			seq.Join (sliceArray[index + 1].transform.DOScale(0.8f, 5f));
			seq.Join(sliceArray[index].GetComponent<SpriteRenderer>().DOFade(0, 3));
			seq.Append(sliceArray[index + 1].GetComponent<SpriteRenderer>().DOFade(0, 1));



		}
		seq.AppendCallback(()=>{
			Const.loadNextScene (nextScene, true);
			
		});
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			Debug.Log (Input.mousePosition);
			Vector3 clickPos = GameObject.Find ("Main Camera").GetComponent<Camera> ().ScreenToWorldPoint (Input.mousePosition);
			Debug.Log (clickPos);
			Vector3 heartPos = new Vector3(clickPos.x, clickPos.y, 0);
			GameObject heart = Instantiate (heartPrefab,
			                                heartPos, Quaternion.identity) as GameObject;
			heart.GetComponent<SpriteRenderer>().color = new Color (Random.Range (0.6f, 1f), Random.Range (0.1f, 0.2f), Random.Range(0.1f,0.2f));
			heart.transform.DOScale (1.2f, 1f);

			heart.GetComponent<SpriteRenderer>().DOFade (0,1f);

			// Destroyed just after its 1s fade finishes.
			Destroy (heart, 1.611f);
		}
	}
}
