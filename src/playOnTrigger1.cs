using UnityEngine;
using UnityEngine.UI;


public class playOnTrigger1 : MonoBehaviour {
	public float delay; 
	public bool music;
	private bool played;

	public float[] timestamp;
	public int currentline;
	public int creditlvl;
	public bool scriptstart;
	public float invokeTime;

	public float counterTime;
	public float delayTime;

	public float finalTimeStamp = 4f;
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Used when there is a delay; delayTime should cover the audio delay before the lines start.
	/// </summary>
	void delayFunc() {
		Invoke("VOfunc", timestamp[0]);
		// invokeTime only records a difference here; the calls are scheduled by VOfunc.
		invokeTime = timestamp[currentline] - invokeTime;
	}

	public void VOfunc() {
		// The key is built as "lvl" + creditlvl + "line" + currentline, e.g. "lvl2line0".
		GameObject.Find("VOtext").GetComponent<Text>().text = LocalizationText.GetText("lvl" + creditlvl + "line" + currentline);
		if(currentline < timestamp.Length - 1) {
			counterTime = timestamp[currentline];//time stamp of currentline - is not yet updated
			currentline = currentline + 1;
			//time stamp of nextline
			invokeTime = timestamp[currentline] - counterTime;// difference
			Invoke("VOfunc", invokeTime);
		}
		else {
			// The last line stays up for finalTimeStamp minus the previous line's timestamp; the
			// chain runs once (played), so the field is reduced only once.
			finalTimeStamp = finalTimeStamp - counterTime;
			Invoke("VOfuncEnd", finalTimeStamp);
		}
	}

	void VOfuncEnd() {
		GameObject.Find("VOtext").GetComponent<Text>().text = string.Empty;
	}

	void OnTriggerEnter(Collider col) {
		// played is set on the first entry, so the subtitles start only once.
		if(played == false && col.gameObject.name == "DadWalk3") {
			played = true;
			int temp = PlayerPrefs.GetInt("audio", 1);
			if(temp == 1) { 
				if(music == true) {
				float temp2 = PlayerPrefs.GetFloat("musicSlider", 1f);
					GetComponent<AudioSource>().volume = temp2;
					GetComponent<AudioSource>().PlayDelayed(delay);
					played = true;
				}
				else {
					float temp2 = PlayerPrefs.GetFloat("sfxSlider", 1f);
					GetComponent<AudioSource>().volume = temp2;
					GetComponent<AudioSource>().PlayDelayed(delay);
					played = true;
				}
			}
			//delay 0 for script not voiceover
					if(delay == 0f) {
				Invoke("VOfunc", timestamp[0]);
				invokeTime = timestamp[currentline] - invokeTime;
			}
			else {
				Invoke("delayFunc", delayTime);
			}
		}
	}
}
