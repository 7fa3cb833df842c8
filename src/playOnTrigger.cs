using UnityEngine;

/// <summary>
/// Plays this object's AudioSource once, delay seconds after "DadWalk3" first enters. The volume
/// comes from the music or effects slider, chosen by music.
/// </summary>
public class playOnTrigger : MonoBehaviour {

	public float delay;
	public bool music;
	private bool played;

	// Use this for initialization
	void Start () {
	}

	//When the player enters the trigger, play this audio source once
	void OnTriggerEnter(Collider col)
	{

		if (played == false) {
				if (col.gameObject.name == "DadWalk3") {
				//Check if music is enabled
				int audiostatus = PlayerPrefs.GetInt ("audio",1);
				if (audiostatus == 1) {
					if (music) {
					float value = PlayerPrefs.GetFloat ("musicSlider", 1);
					GetComponent<AudioSource>().volume = value;
					GetComponent<AudioSource>().PlayDelayed(delay);
					played = true;
					}
					else {
					float value = PlayerPrefs.GetFloat ("sfxSlider", 1);
					GetComponent<AudioSource>().volume = value;
					GetComponent<AudioSource>().PlayDelayed(delay);
					played = true;

					}
				}
				}

		}

	}
}
