/*
 * When an object named DadWalk3 enters this trigger, moves the intensity of the
 * MultiTrackComponentControl on AudioObj and on sfxObj to the targets set here. Each change is
 * scheduled with InvokeRepeating. The methods ending in 2 write the target once after 0.1 s and
 * then cancel themselves, while the stepping methods without the 2 walk the stored current value
 * toward the target one tick at a time. Both paths push the new value with UpdateIntensity.
 */
using UnityEngine;
using com.bravelin.projects.testing_multi_track;
using com.bravelin.projects.multi_track;

public class audioIntensity : MonoBehaviour {

	/// <summary>
	/// Target intensities for the music and SFX controls, in the 0 to 100 percentage range that the
	/// control's intensity field is marked with.
	/// </summary>
	public float intensityAudio;
	public float intensitySFX;
	private float CurrIntensityAudio;
	private float CurrIntensitySFX;
	/// <summary>
	/// When false, music intensity is only ever raised on entry, and a music level at or above
	/// intensityAudio is left as it is.
	/// </summary>
	public bool ReduceIntensity = true;

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "DadWalk3") {
			if (ReduceIntensity) {
				float audioLevel = GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().intensity;
				CurrIntensitySFX = GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().intensity;
				// A level equal to the target falls into the down branch, which simply writes the
				// same target again.
				if (audioLevel < intensityAudio) {
					CurrIntensityAudio = audioLevel;
					InvokeRepeating ("changeIntensityUp2",0.1f,0.1f);
				}
				else {
					CurrIntensityAudio = audioLevel;
					InvokeRepeating ("changeIntensityDown2",0.1f,0.1f);
				}

				if (CurrIntensitySFX < intensitySFX) {
					InvokeRepeating ("changeIntensityUpSFX2",0.1f,0.1f);
				}
				else {
					InvokeRepeating ("changeIntensityDownSFX2",0.1f,0.1f);
				}
			}
			else {
				float audioLevel = GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().intensity;
				CurrIntensitySFX = GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().intensity;
				if (audioLevel < intensityAudio) {
					CurrIntensityAudio = audioLevel;
					InvokeRepeating ("changeIntensityUp2",0.1f,0.1f);
				}

				if (CurrIntensitySFX < intensitySFX) {
					InvokeRepeating ("changeIntensityUpSFX2",0.1f,0.1f);
				}
				else {
					InvokeRepeating ("changeIntensityDownSFX2",0.1f,0.1f);
				}

			}
		}
	}

	/// <summary>
	/// Stepping variant: each call adds 1 and pushes it, so from 28 toward 30 it writes 29, then
	/// 30, and the next call cancels the repeat.
	/// </summary>
	void changeIntensityUp () {
		if (CurrIntensityAudio < intensityAudio) {
			CurrIntensityAudio = CurrIntensityAudio + 1;
			GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().intensity = CurrIntensityAudio;		
			GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().UpdateIntensity();
		}
		else {
			CancelInvoke("changeIntensityUp");
		}
	}

	void changeIntensityDown () {
		if (CurrIntensityAudio > intensityAudio) {
			// Steps by 5, so from 60 toward 30 it writes 55, 50, 45, 40, 35 and 30, and then
			// cancels.
			CurrIntensityAudio = CurrIntensityAudio - 5;
			GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().intensity = CurrIntensityAudio;		
			GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().UpdateIntensity();
		}
		else {
			CancelInvoke("changeIntensityDown");
		}
	}
	
	void changeIntensityUpSFX () {
		if (CurrIntensitySFX < intensitySFX) {
			CurrIntensitySFX = CurrIntensitySFX + 1;
			GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().intensity = CurrIntensitySFX;		
			GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().UpdateIntensity();
		}
		else {
			CancelInvoke("changeIntensityUpSFX");
		}
	}

	void changeIntensityDownSFX () {
		if (CurrIntensitySFX > intensitySFX) {
			CurrIntensitySFX = CurrIntensitySFX - 1;
			GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().intensity = CurrIntensitySFX;		
			GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().UpdateIntensity();
		}
		else {
			CancelInvoke("changeIntensityDownSFX");
		}
	}

	/// <summary>
	/// Although it is started with InvokeRepeating, the first call sets the target and cancels, so
	/// this acts as a single set 0.1 s after the trigger.
	/// </summary>
	void changeIntensityUp2 () {
		GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().intensity = intensityAudio;		
		GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().UpdateIntensity();
		CancelInvoke("changeIntensityUp2");
	}

	void changeIntensityDown2 () {
		GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().intensity = intensityAudio;		
		GameObject.Find("AudioObj").GetComponent<MultiTrackComponentControl>().UpdateIntensity();
		CancelInvoke("changeIntensityDown2");

	}
	
	void changeIntensityUpSFX2 () {
		GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().intensity = intensitySFX;		
		GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().UpdateIntensity();
		CancelInvoke("changeIntensityUpSFX2");
	}

	void changeIntensityDownSFX2 () {
		GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().intensity = intensitySFX;		
		GameObject.Find("sfxObj").GetComponent<MultiTrackComponentControl>().UpdateIntensity();
		CancelInvoke("changeIntensityDownSFX2");
	}

}
