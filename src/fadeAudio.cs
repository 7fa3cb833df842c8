using UnityEngine;

/// <summary>
/// Tweens fadingObject's source to volume 0 over 0.5 s, since volume is never assigned. Half a
/// second after the tween ends it stops fadingObject's source, restores the starting volume and
/// disables itself, so enabling it again repeats the fade.
/// </summary>
public class fadeAudio : MonoBehaviour {
	public GameObject fadingObject;
	private float volume;
	private float pitch =1;
	private float time =.5f;
	private float iniVolume = 1;
	
	
	private void OnEnable() {
		if (fadingObject == null) {
			fadingObject = this.gameObject;
		}
		float resetTime;
		resetTime = time + .5f;
		Invoke("resetAudio", resetTime);
		iTween.AudioTo(fadingObject, volume, pitch, time);
	}
	
	private void Start () {
		if (fadingObject == null) {
			fadingObject = this.gameObject;
		}
		float resetTime;
		resetTime = time + .5f;
		Invoke("resetAudio", resetTime);
		pitch = fadingObject.GetComponent<AudioSource>().pitch;
		iTween.AudioTo(fadingObject, volume, pitch, time);
		iniVolume = fadingObject.GetComponent<AudioSource>().volume;
	}
	
	private void resetAudio () {
		fadingObject.GetComponent<AudioSource>().Stop();
		fadingObject.GetComponent<AudioSource>().volume = iniVolume;
		gameObject.GetComponent<fadeAudio>().enabled = false;
	}

}
