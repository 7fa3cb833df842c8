/*
 * Simulates lightning by swapping the fog colour to OtherColor and setting the sun to intensity
 * 1.5. It flickers through a chain of Invoke calls with random short gaps, lightning through
 * lightning5, ending in unlightning. unlightning restores the captured defaults and schedules the
 * next strike 5–20 s later, after a first strike at 5 s.
 */
using UnityEngine;

using System;

public class lightningQ : MonoBehaviour {
	private Color DefaultColor;
	public Color OtherColor;
	private float sunFloat;
	// Use this for initialization
	void Start () {
		Invoke("lightning", 5f);
		DefaultColor = RenderSettings.fogColor;
		sunFloat = GameObject.Find("directionalSun").GetComponent<Light>().intensity;
	}
	
	void lightning() {
		RenderSettings.fogColor = OtherColor;
		GameObject.Find("directionalSun").GetComponent<Light>().intensity = 1.5f;
		// Integer Random.Range excludes its maximum, giving 1–9; values 4–9, 6 of 9, add a second
		// flicker.
		if(UnityEngine.Random.Range(1,10) > 3) {
			Invoke("lightning2", UnityEngine.Random.Range(0.01f,0.2f));
		}
		else {
			Invoke("unlightning", UnityEngine.Random.Range(0.01f,0.2f));
		}
	}

	void lightning2() {
		RenderSettings.fogColor = DefaultColor;
		Invoke("lightning3", UnityEngine.Random.Range(0.01f,0.1f));
	}
	
	void lightning3() {
		RenderSettings.fogColor = OtherColor;
		// Values 5–9, 5 of 9, add a third flicker.
		if(UnityEngine.Random.Range(1,10) > 4) {
			Invoke("lightning4", UnityEngine.Random.Range(0.01f,0.1f));
		}
		else {
			Invoke("unlightning", UnityEngine.Random.Range(0.01f,0.1f));
		}
	}
	
	void lightning4() {
		RenderSettings.fogColor = DefaultColor;
		Invoke("lightning5", UnityEngine.Random.Range(0.01f,0.1f));
	}

	void lightning5() {
		RenderSettings.fogColor = OtherColor;
		Invoke("unlightning", UnityEngine.Random.Range(0.01f,0.1f));
	}

	void unlightning() {
		RenderSettings.fogColor = DefaultColor;
		GameObject.Find("directionalSun").GetComponent<Light>().intensity = sunFloat;
		Invoke("lightning", UnityEngine.Random.Range(5f,20f));
	}
}
