/*
 * Shows a movie texture on this object's renderer, starts playback in Start, and logs a message
 * every frame once the movie is not playing.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class PlayMovie : MonoBehaviour {
	
	public MovieTexture movTexture;
	
	void Start () {
		
		GetComponent<Renderer>().material.mainTexture = movTexture;
		
		if (!movTexture.isPlaying)
		{
			movTexture.Play();
		}
	}

	void Update()
	{
		if (!movTexture.isPlaying)
		{
			Debug.Log("movie end");
		}
			
	}
}
