/*
 * A rest area: while BoyWalk3 stays inside its trigger, the tentBar gauge's own invokes are
 * cancelled and sleepingBoy raises a private copy of its width by 0.5 every 0.25 seconds, writing
 * it back to the gauge, its RectTransform and the PlayerPrefs key "tent". ZZZ particles play
 * during the stay. Leaving restarts the gauge invokes and stops both the refill and the particles.
 * At 75 the refill stops and the boyRest image fades and slides down; above 70 the tent popup and
 * its gauge flags are cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class boyrest : MonoBehaviour {



	private GameObject boyRestImg;

	
	private Vector3 iniPosition;

	


	// Use this for initialization
	void Start () {
		
		rectSizeMinus = new Vector2(0.5f,0f);
		
		boyRestImg = GameObject.Find("boyRest");
		iniPosition = boyRestImg.transform.position;
		
		GameObject.Find("boyRest").GetComponent<CanvasRenderer>().SetAlpha(0f);
	}
	
	
    private float barWidth2;
    private Vector2 rectSizeMinus;
    public GameObject ZZZ;

	void OnTriggerEnter (Collider col) {	
		if(col.gameObject.name == "BoyWalk3") {
			// CancelInvoke with no arguments stops every pending invoke on the tent gauge, halting
			// its own updates while resting.
			GameObject.Find("tentBar").GetComponent<gauges>().CancelInvoke();
			barWidth2 = GameObject.Find("tentBar").GetComponent<gauges>().barWidth;
			// Example: starting at 40, the width gains 2 per second and reaches 75 after 70 ticks,
			// 17.5 seconds.
			InvokeRepeating("sleepingBoy",0.0f, 0.25f);
			ZZZ.GetComponent<ParticleSystem>().Play();
			if(GameObject.Find("foodPopup").GetComponent<Image>().enabled) {

			}else{
				GameObject.Find("foodBar").GetComponent<gauges>().showGauge();
				// After four seconds hasHidden sets probablyHidden, which OnTriggerExit uses to
				// choose between showing the food gauge again and hiding the tent gauge.
				Invoke("hasHidden",4f);
				probablyHidden = false;
			}
		}
	}
		
	void OnTriggerExit (Collider col) {	
		if(col.gameObject.name == "BoyWalk3") {
			GameObject.Find("tentBar").GetComponent<gauges>().startInvokes();
			CancelInvoke("sleepingBoy");
			ZZZ.GetComponent<ParticleSystem>().Stop();
			if(GameObject.Find("foodPopup").GetComponent<Image>().enabled) {

			}else{
				if(probablyHidden)	{
					GameObject.Find("foodBar").GetComponent<gauges>().showGauge();
					probablyHidden = false;
				}else{
					GameObject.Find("tentBar").GetComponent<gauges>().hideGauge();
				}
			}
		}
	}

	private void sleepingBoy() {
		if(barWidth2 < 75f){
			barWidth2 = barWidth2 + 0.5f;
			GameObject.Find("tentBar").GetComponent<gauges>().barWidth = barWidth2;
			// Adds rectSizeMinus, 0.5 in width, so the rect grows by the same step as barWidth2.
			GameObject.Find("tentBar").GetComponent<RectTransform>().sizeDelta = GameObject.Find("tentBar").GetComponent<RectTransform>().sizeDelta +rectSizeMinus;
			PlayerPrefs.SetFloat("tent", barWidth2);
		}else{
			CancelInvoke("sleepingBoy");
			GameObject.Find("boyRest").GetComponent<CanvasRenderer>().SetAlpha(1f);
            GameObject.Find("boyRest").GetComponent<Image>().CrossFadeAlpha(0f, 2f, false);	
			boyRestImg.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(240f, 0f, 0f);
			LeanTween.move(boyRestImg, new Vector3(boyRestImg.transform.position.x, boyRestImg.transform.position.y -40f, boyRestImg.transform.position.z), 2f).setEaseInOutCubic();
			GameObject.Find("boyAudio").GetComponent<AudioSource>().Play();
		}
		// This check still runs on the tick that cancels the refill, so popups clear even at the
		// final value.
		if(barWidth2 > 70f) {
			GameObject.Find("tentPopup").GetComponent<Image>().enabled = false;
			GameObject.Find("tentBar").GetComponent<gauges>().popup = false;
			GameObject.Find("tentBar").GetComponent<gauges>().critical = false;
			GameObject.Find("tentPopup").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f); 
			GameObject.Find("foodPopup").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
			if(GameObject.Find("foodPopup").GetComponent<Image>().enabled) {

			}else{
				GameObject.Find("popupHolder").GetComponent<childNoRotate>().enabled = false;
				GameObject.Find("BoyWalk3").GetComponent<AudioSource>().Stop();
			}
		}
		// Past 15 the boy's audio is stopped each tick unless the food popup is showing.
		if(barWidth2 > 15) {
			if(GameObject.Find("foodPopup").GetComponent<Image>().enabled) {
			
			}else{
				GameObject.Find("BoyWalk3").GetComponent<AudioSource>().Stop();
			}
		}
	}
	
	
	public bool probablyHidden;
	
	private void hasHidden() {
		probablyHidden = true;
	}
}
