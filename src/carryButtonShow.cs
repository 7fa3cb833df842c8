/*
 * Shows and hides the carry prompt for this object when the collider of the object named
 * closeToDadCarry overlaps it. Entering the trigger, or a call to checkPopUp, reads the carrying
 * flags on the hudBtns component of the Button object, shows the carry button and a popup, and
 * hands this object to hudBtns as carryingThisobj. Leaving the trigger, or checkPopUpTimer once
 * the bounds separate, hides them and clears that field. UI elements are shown or hidden by
 * setting their scale to one or zero, popup images fade over one second, and Invoke timers fade
 * popups after five seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CarryButtonShow : MonoBehaviour {
	/// <summary>
	/// Found by name in Start; only trigger events from this object count, and its collider bounds
	/// are tested against this object's.
	/// </summary>
	GameObject boundy;

	GameObject boundy2;
	GameObject boundy3;
	public GameObject movingObject;
	public GameObject animalMarker;
	/// <summary>
	/// Set when the carry button is shown; the exit handling hides the button and clears
	/// carryingThisobj only while this is true.
	/// </summary>
	bool isShowing;
	/// <summary>
	/// While true the no-piggy branch is skipped, so carrying the boy does not block the carry
	/// prompt.
	/// </summary>
	bool piggyAndCarry = true;
	void Start(){
		boundy = GameObject.Find ("closeToDadCarry");
		// This object is both the one handed to hudBtns and the one whose collider bounds are
		// compared.
		boundy3 = this.gameObject;
	}
	void OnTriggerEnter(Collider col){
		if (boundy== col.gameObject) {
			bool boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
			bool objCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carrying;
			// Bounds are world-space axis-aligned boxes, a coarser test than the trigger contact
			// itself.
			if (boundy.GetComponent<Collider> ().bounds.Intersects (boundy3.GetComponent<Collider> ().bounds)) {
				if (boyCarried && piggyAndCarry == false) { // colliding with an interactable while carrying the boy
															// show the popup saying the boy must be put down first
					GameObject.Find ("poupNoPiggy").GetComponent<RectTransform> ().localScale = new Vector3(1f, 1f, 1f);
					GameObject.Find ("poupNoPiggy").GetComponent<Image> ().CrossFadeAlpha(1.0f, 1f, false);
					GameObject.Find ("Button").GetComponent<hudBtns> ().collidingThisobj = boundy3;
					Invoke("noPiggyTimer", 5f);

				} else {
					// While an object is already carried nothing is offered, no flags change and
					// no timer starts.
					if (!objCarried) {
						// If only the carry object button should be shown, show the carry obj popup 
						isShowing = true;
						GameObject.Find ("CarryBtn").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
						GameObject.Find ("Button").GetComponent<hudBtns> ().carryingThisobj = (boundy3);
						// A prey object is offered only when it has no fawnMove or its fawnMove is
						// dead; a live fawn gets the button scaled back to zero, though isShowing
						// and carryingThisobj stay set.
						if (this.gameObject.CompareTag ("prey")) {
							if (this.gameObject.GetComponent<fawnMove> () == null ||this.gameObject.GetComponent<fawnMove>().dead) {

								GameObject.Find ("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
								GameObject.Find ("poupCarryFawn").GetComponent<Image> ().CrossFadeAlpha(1.0f, 1f, false);
								GameObject.Find ("poupLadder").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
								GameObject.Find ("poupCarry").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
								GameObject.Find ("poupPush").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
								GameObject.Find ("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
								GameObject.Find ("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
								GameObject.Find ("poupNoPiggy").GetComponent<Image> ().CrossFadeAlpha (0.0f, 1f, false);
							}else{
								GameObject.Find ("CarryBtn").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
							}

						} else {

							if (!objCarried) {
								GameObject.Find ("poupCarry").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
								GameObject.Find ("poupCarry").GetComponent<Image> ().CrossFadeAlpha(1.0f, 1f, false);
							}
							// Hiding the fawn, ladder and push popups and buttons leaves the carry
							// prompt as the only one on screen.
							GameObject.Find ("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
							GameObject.Find ("poupLadder").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
							GameObject.Find ("poupPush").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
							GameObject.Find ("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
							GameObject.Find ("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
							GameObject.Find ("poupNoPiggy").GetComponent<Image> ().CrossFadeAlpha (0.0f, 1f, false);
							
						}
						// Fades both carry popups after five seconds; the button itself stays
						// until the exit handling hides it.
						Invoke("noPopupTimer", 5f);
					}
				}
			}
		}
	}
	/// <summary>
	/// Exit from closeToDadCarry fades the no-piggy popup and, when nothing is carried and the
	/// prompt is up, hides the prompt only if the bounds no longer overlap, since the trigger can
	/// end while the boxes still touch.
	/// </summary>
	void OnTriggerExit(Collider col){
		if (boundy== col.gameObject) { 
			GameObject.Find ("poupNoPiggy").GetComponent<Image> ().CrossFadeAlpha (0.0f, 1f, false);
			bool boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
			bool objCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carrying;
			if (!boyCarried && isShowing && !objCarried) {
				if (!boundy.GetComponent<Collider> ().bounds.Intersects (boundy3.GetComponent<Collider> ().bounds)) {
					isShowing = false;
					GameObject.Find ("CarryBtn").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
					GameObject.Find ("Button").GetComponent<hudBtns> ().carryingThisobj =null;  
					if (this.gameObject.CompareTag ("prey")) {
						GameObject.Find ("poupCarryFawn").GetComponent<Image> ().CrossFadeAlpha(0.0f, 1f, false);
					} else {
						GameObject.Find ("poupCarry").GetComponent<Image> ().CrossFadeAlpha(0.0f, 1f, false);
					}
				}
				// The pending fade is cancelled whether or not the button was hidden.
				CancelInvoke ("noPopupTimer");


			} else {
				// Reached when the boy or an object is carried, or when no prompt was shown.
				CancelInvoke ("noPiggyTimer");
			}
		}
	}
	void noPiggyTimer(){
		GameObject.Find ("poupNoPiggy").GetComponent<Image> ().CrossFadeAlpha (0.0f, 1f, false);
	}
	void noPopupTimer(){
		GameObject.Find ("poupCarry").GetComponent<Image> ().CrossFadeAlpha (0.0f, 1f, false);
		GameObject.Find ("poupCarryFawn").GetComponent<Image> ().CrossFadeAlpha (0.0f, 1f, false);
	}
	/// <summary>
	/// Runs the same checks as OnTriggerEnter without a new trigger event, so the prompt can be
	/// refreshed while closeToDadCarry stays inside; a change to one copy needs the same change in
	/// the other.
	/// </summary>
	public void checkPopUp(){
		bool boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
		bool objCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carrying;
		if (boundy.GetComponent<Collider> ().bounds.Intersects (boundy3.GetComponent<Collider> ().bounds)) {
			if (boyCarried && piggyAndCarry == false) { // colliding with an interactable while carrying the boy
				// show the popup saying the boy must be put down first
				GameObject.Find ("poupNoPiggy").GetComponent<RectTransform> ().localScale = new Vector3(1f, 1f, 1f);
				GameObject.Find ("poupNoPiggy").GetComponent<Image> ().CrossFadeAlpha(1.0f, 1f, false);
				GameObject.Find ("Button").GetComponent<hudBtns> ().collidingThisobj = boundy3;
				Invoke("noPiggyTimer", 5f);

			} else {
				if (!objCarried) {
					// If only the carry object button should be shown, show the carry obj popup 
					isShowing = true;
					GameObject.Find ("CarryBtn").GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);
					GameObject.Find ("Button").GetComponent<hudBtns> ().carryingThisobj = (boundy3);
					if (this.gameObject.CompareTag ("prey")) {
						if (this.gameObject.GetComponent<fawnMove> () == null ||this.gameObject.GetComponent<fawnMove>().dead) {

							GameObject.Find ("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
							GameObject.Find ("poupCarryFawn").GetComponent<Image> ().CrossFadeAlpha(1.0f, 1f, false);
							GameObject.Find ("poupLadder").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
							GameObject.Find ("poupCarry").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
							GameObject.Find ("poupPush").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
							GameObject.Find ("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
							GameObject.Find ("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
							GameObject.Find ("poupNoPiggy").GetComponent<Image> ().CrossFadeAlpha (0.0f, 1f, false);
						}else{
							GameObject.Find ("CarryBtn").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
						}

					} else {
						if (!objCarried) {
							GameObject.Find ("poupCarry").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
							GameObject.Find ("poupCarry").GetComponent<Image> ().CrossFadeAlpha(1.0f, 1f, false);
						}
						GameObject.Find ("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
						GameObject.Find ("poupLadder").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
						GameObject.Find ("poupPush").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
						GameObject.Find ("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
						GameObject.Find ("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
						GameObject.Find ("poupNoPiggy").GetComponent<Image> ().CrossFadeAlpha (0.0f, 1f, false);

					}
					Invoke("noPopupTimer", 5f);
				}
			}
		}
	}

	/// <summary>
	/// Polls every two seconds while the bounds still overlap, then runs the exit cleanup once;
	/// each call starts its own chain of Invoke calls.
	/// </summary>
	public void checkPopUpTimer(){

		Debug.Log ("popup");
		if (boundy.GetComponent<Collider> ().bounds.Intersects (boundy3.GetComponent<Collider> ().bounds)) {
			Invoke ("checkPopUpTimer", 2f);
		} else {
			GameObject.Find ("poupNoPiggy").GetComponent<Image> ().CrossFadeAlpha (0.0f, 1f, false);
			bool boyCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carryingBoy;
			bool objCarried = GameObject.Find ("Button").GetComponent<hudBtns> ().carrying;
			// No bounds check is needed here, as reaching this branch means they have separated;
			// unlike OnTriggerExit, noPopupTimer is not cancelled.
			if (!boyCarried && isShowing && !objCarried) {
				isShowing = false;
				GameObject.Find ("CarryBtn").GetComponent<RectTransform> ().localScale = new Vector3 (0f, 0f, 0f);
				GameObject.Find ("Button").GetComponent<hudBtns> ().carryingThisobj =null;  
				if (this.gameObject.CompareTag ("prey")) {
					GameObject.Find ("poupCarryFawn").GetComponent<Image> ().CrossFadeAlpha(0.0f, 1f, false);
				} else {
					GameObject.Find ("poupCarry").GetComponent<Image> ().CrossFadeAlpha(0.0f, 1f, false);
				}
			}
			CancelInvoke ("noPiggyTimer");
		}
	}

}
