/*
 * Fades this object's AudioSource down every frame for one second after it is enabled. It then
 * stops the source, restores iniVolume and disables the component, so enabling it again repeats
 * the fade.
 */
using UnityEngine;

public class fadeAudio1 : MonoBehaviour {
		private float volume; 
		private bool canFade;
		private float pitch =1;
		private float time =.5f;
		public float iniVolume = 1;
		
		
		private void OnEnable() {
		
			float resetTime;
			resetTime = 1f;
			CancelInvoke("resetAudio");
			Invoke("resetAudio", resetTime);
			
			canFade = true;
			volume = iniVolume;
			GetComponent<AudioSource>().volume = iniVolume;
			
		}
		
		public void Start () {
			canFade = false;
			pitch = GetComponent<AudioSource>().pitch;
			iniVolume =GetComponent<AudioSource>().volume;

		}
		
		void Update () {
			if(canFade)
			{
				// At 0.02 per frame, a starting volume of 1 reaches 0 after 50 frames.
				volume-=.02f ;
				GetComponent<AudioSource>().volume = volume; 
			}
		}
		
		private void resetAudio () {
			canFade = false;
			GetComponent<AudioSource>().Stop();
			GetComponent<AudioSource>().volume = iniVolume;
			GetComponent<fadeAudio1>().enabled = false;
		}

}
