/*
 * Pauses the game when the Steam overlay opens, and runs a timed bird-flock sequence around
 * dadVar. The overlay handler stops any attack and freezes dad's rigidbody. It then shows the
 * pause canvas, hides HUD objects, and hands some of them to pauseMenu before deactivating them.
 * The bird methods chain through Invoke by name: Bird1 and Bird2 each check the action button
 * before scheduling the next step, and Bird3 spawns a fresh clone of birdObj. BirdStart and
 * BirdBounce then alternate while birdHold counts steps, until BirdEnd and BirdEnd2 finish the
 * flock; birdHold, birdHoldName and birdObjClone are shared across all these calls.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Steamworks;

public partial class hudBtns : MonoBehaviour {

	/// <summary>
	/// Steam sets m_bActive nonzero when the overlay opens. The pause work runs only then and only
	/// while pp is false, so further activations are skipped once pp has been set.
	/// </summary>
	private void OnGameOverlayActivated( GameOverlayActivated_t pCallback ) {

		if( pCallback.m_bActive != 0 ){

			if (!pp) {
				pp = true;
				Invoke ("setP", .5f);

				if (attack || attackingMove) {
					attack = false; //stop the attack.
					attackingMove = false;

					// get the list of all flamers we have
					GameObject[] flamers = GameObject.FindGameObjectsWithTag ("flamer");

					// now loop and un-parent them
					for (int g = 0; g < flamers.Length; g++) {
						// Each flamer is detached from its parent, so it no longer moves with that
						// object once the attack stops.
						flamers [g].transform.SetParent (null);

					}

					// Stop dad from sliding
					if (dadVar.gameObject.GetComponent<Rigidbody> () != null) {
						// Toggling isKinematic on and off, zeroing both velocities, then sleeping
						// and waking the body drops any momentum left from the attack while
						// keeping it simulated.
						dadVar.gameObject.GetComponent<Rigidbody> ().isKinematic = true;
						dadVar.gameObject.GetComponent<Rigidbody> ().isKinematic = false;
						dadVar.gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
						dadVar.gameObject.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
						dadVar.gameObject.GetComponent<Rigidbody> ().Sleep ();
						dadVar.gameObject.GetComponent<Rigidbody> ().WakeUp ();
					}
				}

				if (dogMenu) {
					dogMenuToggle ();
				}

				// The pause canvas is switched on four ways (Canvas, active state, CanvasGroup
				// alpha and interactable), so it shows and takes input whichever of these had been
				// turned off.
				SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<Canvas> ().enabled=true;
				SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (true);
				SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<CanvasGroup> ().alpha = 1f;
				SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<CanvasGroup> ().interactable = true;

				Invoke ("pauseGamepad", .1f);
				// Clearing the selection first makes the EventSystem apply the doneBtn selection
				// afresh, even if doneBtn was already selected.
				EventSystem.current.SetSelectedGameObject (null);
				EventSystem.current.SetSelectedGameObject (GameObject.Find("doneBtn"), null);

				if (GameObject.Find ("tentPopup")) {
					// Scaling to zero hides the popups while leaving them active, so
					// GameObject.Find still returns them later.
					GameObject.Find ("tentPopup").GetComponent<RectTransform> ().localScale = new Vector3 (0.0f, 0.0f, 0.0f);
					GameObject.Find ("foodPopup").GetComponent<RectTransform> ().localScale = new Vector3 (0.0f, 0.0f, 0.0f);
				}

				if (GameObject.Find ("voiceOver")!=null && GameObject.Find ("voiceOver").GetComponent<AudioSource> ().isPlaying) {
					// pauseVO tells pauseMenu that the voice-over was playing and was paused here,
					// as opposed to not playing at all.
					SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<pauseMenu> ().pauseVO = true;
					GameObject.Find ("voiceOver").GetComponent<AudioSource> ().Pause ();
					GameObject.Find ("VOCanvas").GetComponent<Canvas> ().enabled = false;
				}

				if (GameObject.Find ("Canvas")) {
					GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
				}

				if (GameObject.Find ("dadFly")) {
					GameObject.Find ("dadFly").GetComponent<AudioSource> ().Pause ();
				}

				GameObject.Find ("settingBox").GetComponent<CanvasGroup> ().alpha = 0f;
				GameObject.Find ("settingBox").GetComponent<CanvasGroup> ().interactable = false;

				SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<pauseMenu> ().controllerPopUp.SetActive (false);

				GameObject.Find ("MainCam").GetComponent<UnityStandardAssets.ImageEffects.BlurOptimized> ().enabled = true;

				if (GameObject.Find ("foodDeath")) {
					// Each reference is stored on pauseMenu before SetActive(false), because
					// GameObject.Find cannot return an inactive object afterwards. When the object
					// is absent, null is stored so a reference from an earlier pause is not kept.
					SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<pauseMenu> ().foodGO = GameObject.Find ("foodDeath");
					GameObject.Find ("foodDeath").SetActive(false);
				} else {
					SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<pauseMenu> ().foodGO = null;
				}

				if (GameObject.Find ("tentDeath")) {
					SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<pauseMenu> ().tentGO = GameObject.Find ("tentDeath");
					GameObject.Find ("tentDeath").SetActive(false);
				} else {
					SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<pauseMenu> ().tentGO = null;
				}

				if (GameObject.Find ("logo")) {
					SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<pauseMenu> ().logoGO = GameObject.Find ("logo");
					GameObject.Find ("logo").SetActive(false);
				} else {
					SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<pauseMenu> ().logoGO = null;
				}
			}

		}
		else{
			Debug.Log( "Steam Overlay has been closed" );
		}
	}
		
	void Bird1(){
		// The action button must be held at this call and again half a second later in Bird2
		// before Bird3 runs; a release at either check ends the chain.
		if (characterActions.ActionBtn.IsPressed) {
			Invoke ("Bird2", .5f);
		}
		Debug.Log ("birds1");
	}

	void Bird2(){
		if (characterActions.ActionBtn.IsPressed) {
			Invoke ("Bird3", .5f);
		}
		Debug.Log ("birds2");
	}

	void Bird3(){
		// Cancelling every pending bird step keeps an earlier sequence from firing into the new
		// clone, and birdHold restarts at zero.
		CancelInvoke ("BirdStart");
		CancelInvoke ("BirdBounce");
		CancelInvoke ("BirdEnd");
		CancelInvoke ("BirdEnd2");
		birdHold = 0;
		// The condition holds when birdObjClone exists. The old flock is then ended and the named
		// flock renamed before a new clone is spawned.
		if (!birdObjClone == false) {
			birdObjClone.GetComponent<birdSpotManager> ().endBirds ();
			if (GameObject.Find ("BirdFlockWS")) {
				birdObjClone.GetComponent<birdSpotManager> ().BirdFlockWS = GameObject.Find ("BirdFlockWS");
				// Renaming with a growing suffix, such as BirdFlockWS1 then BirdFlockWS2, means a
				// later GameObject.Find("BirdFlockWS") no longer matches this flock.
				birdHoldName = birdHoldName + 1;
				birdObjClone.GetComponent<birdSpotManager> ().BirdFlockWS.name = "BirdFlockWS" + birdHoldName;
			}
			GameObject birdObjCloneHold = Instantiate (birdObj, birdObj.transform.position, birdObj.transform.rotation) as GameObject;
			birdObjClone = birdObjCloneHold;
			birdObjClone.SetActive (true);
			BirdStart ();
		} else {
			GameObject birdObjCloneHold = Instantiate (birdObj, birdObj.transform.position, birdObj.transform.rotation) as GameObject;
			birdObjClone = birdObjCloneHold;
			birdObjClone.SetActive (true);
			BirdStart ();
		}
	}

	void BirdStart(){
		// birdHold counts the steps: from 0, BirdStart and BirdBounce alternate through 1, 2, 3
		// and 4. The clone therefore rides with dad twice and lands on a spot twice, then
		// BirdStart sees 4 and schedules BirdEnd five seconds later.
		if (birdHold < 4) {
			birdObjClone.transform.position = dadVar.transform.position;
			birdObjClone.transform.SetParent (dadVar.transform);
			// Each ride attached to dad lasts eight seconds before BirdBounce runs.
			Invoke ("BirdBounce", 8);
			birdHold = birdHold + 1;
		} else {
			Invoke ("BirdEnd", 5);
		}
	}

	void BirdBounce(){
		if (birdHold < 4) {
			// The nearest of the five spots is picked by strict comparisons. On a tie the later
			// spot wins, and if all distances are equal BirdSpot5 is chosen.
			float distance1 = Vector3.Distance (birdObjClone.GetComponent<birdSpotManager> ().BirdSpot1.transform.position, dadVar.transform.position);
			float distance2 = Vector3.Distance (birdObjClone.GetComponent<birdSpotManager> ().BirdSpot2.transform.position, dadVar.transform.position);
			float distance3 = Vector3.Distance (birdObjClone.GetComponent<birdSpotManager> ().BirdSpot3.transform.position, dadVar.transform.position);
			float distance4 = Vector3.Distance (birdObjClone.GetComponent<birdSpotManager> ().BirdSpot4.transform.position, dadVar.transform.position);
			float distance5 = Vector3.Distance (birdObjClone.GetComponent<birdSpotManager> ().BirdSpot5.transform.position, dadVar.transform.position);
			if (distance1 < distance2 && distance1 < distance3 && distance1 < distance4 && distance1 < distance5) {
				birdObjClone.transform.SetParent (null);
				birdObjClone.transform.position = birdObj.GetComponent<birdSpotManager> ().BirdSpot1.transform.position;
				// The wait before the next ride grows with distance: 7 seconds plus a tenth of the
				// distance, so a spot 30 units away gives 7 + 3 = 10 seconds.
				Invoke ("BirdStart", 7 + distance1 / 10);
				birdHold = birdHold + 1;
			} else {
				if (distance2 < distance3 && distance2 < distance4 && distance2 < distance5) {
					birdObjClone.transform.SetParent (null);
					birdObjClone.transform.position = birdObjClone.GetComponent<birdSpotManager> ().BirdSpot2.transform.position;
					Invoke ("BirdStart", 7 + distance2 / 10);
					birdHold = birdHold + 1;
				} else {
					if (distance3 < distance4 && distance3 < distance5) {
						birdObjClone.transform.SetParent (null);
						birdObjClone.transform.position = birdObjClone.GetComponent<birdSpotManager> ().BirdSpot3.transform.position;
						Invoke ("BirdStart", 7 + distance3 / 10);
						birdHold = birdHold + 1;
					} else {
						if (distance4 < distance5) {
							birdObjClone.transform.SetParent (null);
							birdObjClone.transform.position = birdObjClone.GetComponent<birdSpotManager> ().BirdSpot4.transform.position;
							Invoke ("BirdStart", 7 + distance4 / 10);
							birdHold = birdHold + 1;
						} else {
							birdObjClone.transform.SetParent (null);
							birdObjClone.transform.position = birdObjClone.GetComponent<birdSpotManager> ().BirdSpot5.transform.position;
							Invoke ("BirdStart", 7 + distance5 / 10);
							birdHold = birdHold + 1;
						}
					}
				}
			}
		} else {
			Invoke ("BirdEnd", 5);
		}
	}

	void BirdEnd(){
		// As in Bird3, the flock found by its base name is renamed with the next suffix before
		// this clone is sent off.
		if (GameObject.Find ("BirdFlockWS")) {
			birdObjClone.GetComponent<birdSpotManager> ().BirdFlockWS = GameObject.Find ("BirdFlockWS");
			birdHoldName = birdHoldName + 1;
			birdObjClone.GetComponent<birdSpotManager> ().BirdFlockWS.name = "BirdFlockWS" + birdHoldName;
		}
		// The position is dad's up direction scaled by 80, in world coordinates. The clone is then
		// parented to dad so it follows him from there while fadeAudio is enabled.
		birdObjClone.transform.position = dadVar.transform.up * 80;
		birdObjClone.transform.SetParent (dadVar.transform);
		birdObjClone.GetComponent<fadeAudio> ().enabled = true;
		// birdHold returns to zero so a new sequence counts from the start; endBirds follows five
		// seconds later in BirdEnd2.
		birdHold = 0;
		Invoke ("BirdEnd2", 5);
	}

	void BirdEnd2(){
		birdObjClone.GetComponent<birdSpotManager> ().endBirds ();
	}
}
