/*
 * Animates an Image's fill from 0.113 toward 1. Start schedules fader at 2 s and endfader at 12 s,
 * and Update eases the fill only between those two calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelBarWidth : MonoBehaviour {
	float widthq;
	bool onWidth;

	// Use this for initialization
	void Start () {
		widthq = 0.113f;
		Invoke ("fader", 2);
		this.GetComponent<Image> ().fillAmount = 0.113f;
		Invoke ("endfader", 12);
	}
	
	// Update is called once per frame
	void Update () {
		if (widthq < 1f && onWidth) {
			widthq = Mathf.Lerp (widthq, 1f, 0.5f * Time.deltaTime);
			this.GetComponent<Image> ().fillAmount = widthq;
		}
	}

	void fader(){
		onWidth = true;
	}

	void endfader(){
		onWidth = false;
	}
}
