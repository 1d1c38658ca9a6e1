/*
 * Shows one face sprite at a time, indexing faceArray by the Const.FaceType value. Start hides
 * every face and fades in the normal one, and ChangeFaceType cross-fades from the current face to
 * the requested one over 0.3s.
 */
using UnityEngine;
using DG.Tweening;

public class BodyController : MonoBehaviour {

	public GameObject[] faceArray;

	Const.FaceType currentFace;

	// Use this for initialization
	void Start () {
		for (int index = 0; index < faceArray.Length; index++) {
			faceArray[index].GetComponent<SpriteRenderer>().color = new Color(1,1,1,0);
		}
		currentFace = Const.FaceType.ftNormal;
		faceArray[((int)currentFace)].GetComponent<SpriteRenderer>().DOFade(1, 0.1f);
	}

	public void ChangeFaceType(Const.FaceType type) {
		Debug.Log("currentFace:" + currentFace);
		faceArray[((int)currentFace)].GetComponent<SpriteRenderer>().DOFade(0, 0.3f);
		faceArray[((int)type)].GetComponent<SpriteRenderer>().DOFade(1, 0.3f);
		currentFace = type;
	}

	// Update is called once per frame
	void Update () {
		
	}
}
