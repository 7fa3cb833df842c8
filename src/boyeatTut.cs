/*
 * A tutorial food pickup: when BoyWalk3 enters its trigger, it raises the foodBar gauge width by
 * foodamount up to 75, saves it under "food", calls dogon on the "Button 7" tutorial object,
 * clears the food popup and gauge flags, and destroys itself. When the tent popup is hidden it
 * also disables the popup holder's script, stops BoyWalk3's audio and shows the gauge. The boyAte
 * image, hidden in Start, then fades out over two seconds while moving down 40 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class boyeatTut : MonoBehaviour {



	private GameObject boyAteImg;

	
	private Vector3 iniPosition;

	


	// Use this for initialization
	void Start () {
		boyAteImg = GameObject.Find("boyAte");
		iniPosition = boyAteImg.transform.position;
		
        
		GameObject.Find("boyAte").GetComponent<CanvasRenderer>().SetAlpha(0f);
	}
	


	void OnTriggerEnter (Collider col) {	
		if(col.gameObject.name == "BoyWalk3") {
			// Example: a bar at 10 plus 75 gives 85, clamped to 75, so a pickup always refills to
			// at most the 75 maximum.
			float newBarWidth = foodamount + (GameObject.Find("foodBar").GetComponent<gauges>().barWidth);
			if(newBarWidth > 75f) {
				newBarWidth = 75f;
			}
			GameObject.Find("foodBar").GetComponent<gauges>().barWidth = newBarWidth;
			GameObject.Find("foodBar").GetComponent<gauges>().startInvokes();
			GameObject.Find("foodBar").GetComponent<RectTransform>().sizeDelta = new Vector2(newBarWidth, GameObject.Find("foodBar").GetComponent<RectTransform>().sizeDelta.y);
			// Destroy is deferred until after the current frame, so the following calls still
			// execute.
			Destroy(this.gameObject);
			PlayerPrefs.SetFloat("food", newBarWidth);
			// dogon runs after the new food value is stored, so the tutorial step sees the
			// refilled gauge.
			GameObject.Find("Button 7").GetComponent<tutBtns>().dogon();
			GameObject.Find("foodPopup").GetComponent<Image>().enabled = false;
			GameObject.Find("foodBar").GetComponent<gauges>().popup = false;
			GameObject.Find("foodBar").GetComponent<gauges>().critical = false;
			GameObject.Find("tentPopup").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f); 
			GameObject.Find("foodPopup").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
			if(GameObject.Find("tentPopup").GetComponent<Image>().enabled) {

			}else{
				GameObject.Find("popupHolder").GetComponent<childNoRotate>().enabled = false;
				GameObject.Find("BoyWalk3").GetComponent<AudioSource>().Stop();
				GameObject.Find("foodBar").GetComponent<gauges>().showGauge();
			}
			GameObject.Find("boyAte").GetComponent<CanvasRenderer>().SetAlpha(1f);
            GameObject.Find("boyAte").GetComponent<Image>().CrossFadeAlpha(0f, 2f, false);	
			boyAteImg.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(240f, 0f, 0f);
			LeanTween.move(boyAteImg, new Vector3(boyAteImg.transform.position.x, boyAteImg.transform.position.y -40f, boyAteImg.transform.position.z), 2f).setEaseInOutCubic();
			GameObject.Find("boyAudio").GetComponent<AudioSource>().Play();
		}
	}

	public int foodamount = 75;
}
