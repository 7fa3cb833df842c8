/*
 * Shows a horse button when this object's collider overlaps the "closeToDadCarry" collider and
 * nothing is already being ridden, then hides it again on exit once the two no longer overlap.
 * State is shared through the hudBtns component on the "Button" object. Entry writes horseThisObj
 * and petHorsing there, and both handlers read its horsing flag. Start must run before any trigger
 * event, because the overlap test uses the reference it looks up.
 */
using UnityEngine;
using UnityEngine.UI;


public class horseBtnShow: MonoBehaviour {

	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;

	public GameObject movingObject;
	public bool isPet;

	// Use this for initialization
	void Start () {

		// Cached once. Each trigger event tests whether its collider bounds overlap this object's
		// own collider.
		boundy = GameObject.Find("closeToDadCarry");
		boundy3 = gameObject;

	}

	void OnTriggerEnter ( Collider col  ){

		if (boundy.GetComponent<Collider>().bounds.Intersects (boundy3.GetComponent<Collider>().bounds)){

			bool oneinCarry = GameObject.Find ("Button").GetComponent<hudBtns>().horsing;

			// While horsing is true, entering changes nothing, so the button and the other prompts
			// keep their state.
			if (oneinCarry == false) {


			// petHorsing is stored as the inverse of isPet. For example, isPet false gives
			// petHorsing true.
			if (isPet == false) {

				GameObject.Find ("Button").GetComponent<hudBtns> ().petHorsing = true;

			} else {

				GameObject.Find ("Button").GetComponent<hudBtns> ().petHorsing = false;

			}

			// UI elements here are shown with scale 1 and hidden with scale 0 rather than being
			// deactivated.
			GameObject.Find ("horseBtn").GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);

			GameObject.Find ("Button").GetComponent<hudBtns> ().horseThisObj = gameObject;

			// Showing the horse button hides the carry, ladder and push prompts and buttons, so
			// only one action is offered.
			GameObject.Find ("poupCarry").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			GameObject.Find ("poupCarryFawn").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			GameObject.Find ("poupLadder").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			GameObject.Find ("poupPush").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			GameObject.Find ("ladderBtn").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			GameObject.Find ("pushBtn").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);
			// Fades the image's alpha to 0 over one second, following Time.timeScale.
			GameObject.Find ("poupNoPiggy").GetComponent<Image> ().CrossFadeAlpha (0, 1, false);



			}
		}
	}

	/// <summary>
	/// The hide step runs only when both the overlap is gone and horsing is false.
	/// </summary>
	void OnTriggerExit ( Collider col ){

		bool oneinCarry = GameObject.Find ("Button").GetComponent<hudBtns>().horsing;

		// Hiding happens once the bounds no longer overlap at exit time.
		if (!boundy.GetComponent<Collider>().bounds.Intersects (boundy3.GetComponent<Collider>().bounds)){

			if (oneinCarry == false) {

				GameObject.Find ("horseBtn").GetComponent<RectTransform> ().localScale = new Vector3 (0, 0, 0);

			}

		}


	}

	void noPiggyTimer(){
		GameObject.Find ("poupNoPiggy").GetComponent<Image> ().CrossFadeAlpha (0, 1, false);
	}

	/// <summary>
	/// Fades both carry prompt images to transparent over one second.
	/// </summary>
	void noPopupTimer(){
	
		GameObject.Find ("poupCarry").GetComponent<Image> ().CrossFadeAlpha (0, 1, false);
		GameObject.Find ("poupCarryFawn").GetComponent<Image> ().CrossFadeAlpha (0, 1, false);

	}
}
