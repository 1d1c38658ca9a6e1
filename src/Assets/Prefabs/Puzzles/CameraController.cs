using UnityEngine;
using DG.Tweening;

public class CameraController : MonoBehaviour {

	void Awake() {
		// Made opaque here too, so the screen is covered before Start fades the mask out over 1 s.
		SpriteRenderer mask = GameObject.Find ("Main Camera/whitemask").GetComponent<SpriteRenderer>();
		
		mask.color = Color.white;
		
	}

	// Use this for initialization
	void Start () {
		SpriteRenderer mask = GameObject.Find ("Main Camera/whitemask").GetComponent<SpriteRenderer>();
		
		mask.color = Color.white;
		mask.DOFade(0,1.0f);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
