/*
 * Sets volume from the saved musicSlider value, picks pitch 1.3 when levelMusic is 0 and 0.7
 * otherwise, then plays after delayTime seconds.
 */
using UnityEngine;

public class playLevelSceneMusic : MonoBehaviour {

	public AudioSource delayAduio;
	public float delayTime = 1f;
	// Use this for initialization
	void Start () {
	 	delayAduio.volume=PlayerPrefs.GetFloat("musicSlider",1f);
	 	int levelmusicpick =PlayerPrefs.GetInt("levelMusic",0);
	 	
	 	if (levelmusicpick==0) {
	 		delayAduio.pitch=1.3f;
	 	Invoke("playNow",delayTime);
	 	}else{
	 		delayAduio.pitch=.7f;
	 			Invoke("playNow",delayTime);
	 	}
	 	
	}
	void playNow(){
		delayAduio.Play();
		}
}
