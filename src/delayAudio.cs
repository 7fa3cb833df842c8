/*
 * Plays the assigned AudioSource once, delayTime seconds after the component starts.
 */
using UnityEngine;

public class delayAudio : MonoBehaviour {
	public AudioSource delayAduio;
	public float delayTime = 1f;
	// Use this for initialization
	void Start () {
	Invoke("playNow",delayTime);
	}
	void playNow(){
		delayAduio.Play();
		}
}
