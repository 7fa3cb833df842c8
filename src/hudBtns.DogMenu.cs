/*
 * Runs the dog command menu on the HUD: a toggle opens and closes it, and two command methods send
 * the dog to the nearest deer or tent measured from dadVar, then close it. Two shared flags hold
 * the state. dogMenu is true from opening until dogMenuAlpha runs after a close delay, and
 * dogMenuPrecise is true only while the menu is fully open. Commands act only when both flags are
 * true. Opening schedules an automatic close after 10 seconds, and every path that closes or acts
 * on the menu cancels that pending call first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class hudBtns : MonoBehaviour {

	/// <summary>
	/// Opens the menu when dogMenu is false and closes it otherwise. The same method is also the
	/// target of the 10-second Invoke, which is how the menu closes by itself.
	/// </summary>
	public void dogMenuToggle(){

		// check prefs for audio setting
		int audioLevel = PlayerPrefs.GetInt("audio",1);
		
		// play sound
		if(audioLevel == 1){
			// The shared AudioObj source is reconfigured on every call, so its clip and pitch stay
			// at these values until other code changes them.
			GameObject.Find("AudioObj").GetComponent<AudioSource>().clip = GameObject.Find("sfxObj").GetComponent<soundManager>().sfxMarkerAndMenu;
			GameObject.Find("AudioObj").GetComponent<AudioSource>().pitch = 0.7f;
			GameObject.Find("AudioObj").GetComponent<AudioSource>().Play();		
		}
		// dogMenu stays true during the fade-out until dogMenuAlpha clears it. A toggle in that
		// window therefore takes the close branch again instead of reopening.
		if(!dogMenu){

			// The alpha is restored here because dogMenuAlpha sets it to 0 at the end of every
			// close.
			GameObject.Find("dogHolder").GetComponent<CanvasGroup>().alpha = 1;
			// This brings the button back into view. Every close path parks it at y 1000.
			GameObject.Find("dogBtn").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,126,0);
			GameObject.Find("dogHolder").GetComponent<CanvasGroup>().interactable = true;

			// cancel previous invokes
			CancelInvoke ("dogMenuToggle");

			// clear buttons, select final scroll, buttons disabled with mouse, so this prevents tug on arrows when buttons are pressed
			EventSystem.current.SetSelectedGameObject(null);
			EventSystem.current.SetSelectedGameObject(GameObject.Find("fireScroll"), null);

			// set timer b4 close
			Invoke ("dogMenuToggle", 10);
			
			// dogMenuPrecise is the flag the command methods check. It is set here and cleared as
			// soon as any close or command begins.
			dogMenu = true;
			dogMenuPrecise = true;

			// turn ON command buttons
			GameObject.Find("dogDeerBtn").GetComponent<Button>().enabled = true;
			GameObject.Find("dogFireBtn").GetComponent<Button>().enabled = true;
			GameObject.Find("dogTentBtn").GetComponent<Button>().enabled = true;
			GameObject.Find("dogStayBtn").GetComponent<Button>().enabled = true;
			GameObject.Find("dogDadBtn").GetComponent<Button>().enabled = true;

			// The durations are staggered so elements appear one after another. For example, the
			// scroll texts finish at 0.4, 0.6, 0.8, 1.0 and 1.2 seconds.
			GameObject.Find("dogHolder").GetComponent<Image>().CrossFadeAlpha(1, 0.1f, false);
			GameObject.Find("dogDeerBtn").GetComponent<Image>().CrossFadeAlpha(1, 0.2f, false);
			GameObject.Find("dogFireBtn").GetComponent<Image>().CrossFadeAlpha(1, 0.3f, false);
			GameObject.Find("dogTentBtn").GetComponent<Image>().CrossFadeAlpha(1, 0.4f, false);
			GameObject.Find("dogStayBtn").GetComponent<Image>().CrossFadeAlpha(1, 0.3f, false);
			GameObject.Find("dogDadBtn").GetComponent<Image>().CrossFadeAlpha(1, 0.3f, false);

			GameObject.Find("fireScrollText").GetComponent<Text>().CrossFadeAlpha(1, 0.4f, false);
			GameObject.Find("tentScrollText").GetComponent<Text>().CrossFadeAlpha(1, 0.6f, false);
			GameObject.Find("stayScrollText").GetComponent<Text>().CrossFadeAlpha(1, 0.8f, false);
			GameObject.Find("deerScrollText").GetComponent<Text>().CrossFadeAlpha(1, 1.0f, false);
			GameObject.Find("dadScrollText").GetComponent<Text>().CrossFadeAlpha(1, 1.2f, false);

			// turn ON left side icons
			if(dogVar.GetComponent<dogMove>().task == "dogFollowDeer"){
				// Each task branch enables only its matching left-side icon. A task string that
				// matches none of the five branches leaves the icons as they were.
				GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = true;
				GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogStayImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogDadImg").GetComponent<Image>().enabled = false;
			} else if(dogVar.GetComponent<dogMove>().task == "dogFindTent"){
				GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogTentImg").GetComponent<Image>().enabled = true;
				GameObject.Find("dogStayImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogDadImg").GetComponent<Image>().enabled = false;
			} else if(dogVar.GetComponent<dogMove>().task == "dogFindFire"){
				GameObject.Find("dogFireImg").GetComponent<Image>().enabled = true;
				GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogStayImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogDadImg").GetComponent<Image>().enabled = false;
			} else if(dogVar.GetComponent<dogMove>().task == "dogFollowDad"){
				GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogStayImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogDadImg").GetComponent<Image>().enabled = true;
			} else if(dogVar.GetComponent<dogMove>().task == "dogStay"){
				GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
				GameObject.Find("dogStayImg").GetComponent<Image>().enabled = true;
				GameObject.Find("dogDadImg").GetComponent<Image>().enabled = false;
			}

			// hudShowing is checked first so that showGauge runs only when the gauge is hidden.
			// The close branch does the same for hideGauge.
			if(!GameObject.Find("tentBar").GetComponent<gauges>().hudShowing){
				GameObject.Find("tentBar").GetComponent<gauges>().showGauge();
			}
			 

		} else {
			
			// cancel previous invokes
			CancelInvoke ("dogMenuToggle");

			// hide dog UI
			GameObject.Find("dogBtn").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,1000,0);
			GameObject.Find("dogHolder").GetComponent<CanvasGroup>().interactable = true;


			// turn OFF command buttons
			GameObject.Find("dogDeerBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogFireBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogTentBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogStayBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogDadBtn").GetComponent<Button>().enabled = false;

			// On a plain close, every element fades out over the same 0.2 seconds.
			GameObject.Find("dogHolder").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogDeerBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogFireBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogTentBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogStayBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogDadBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);

			GameObject.Find("fireScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("tentScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("stayScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("deerScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dadScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);

			GameObject.Find("fireScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("tentScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("stayScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("deerScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dadScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);

			// Clearing dogMenuPrecise at once makes commands ignored during the fade. dogMenu is
			// left true until dogMenuAlpha runs 0.7 seconds later, after the 0.2-second fades have
			// finished.
			dogMenuPrecise = false;
			Invoke ("dogMenuAlpha", 0.7f);

			if(GameObject.Find("tentBar").GetComponent<gauges>().hudShowing){
				GameObject.Find("tentBar").GetComponent<gauges>().hideGauge();
			}
			

		}
	}

	/// <summary>
	/// This is the delayed end of every close. It hides the whole holder through its CanvasGroup
	/// and clears dogMenu, so the next toggle opens the menu again.
	/// </summary>
	public void dogMenuAlpha(){
		GameObject.Find("dogHolder").GetComponent<CanvasGroup>().alpha = 0;
		dogMenu = false;
	}

	/// <summary>
	/// Sends the dog after the nearest deer, places a marker over that deer, and closes the menu.
	/// It does nothing unless the menu is fully open.
	/// </summary>
	public void dogFollowDeer(){
		// Both flags are needed, so taps during a fade-out are ignored.
		if(dogMenu && dogMenuPrecise){
			EventSystem.current.SetSelectedGameObject(null);
			// Without this cancel, the pending 10-second toggle would fire after dogMenuAlpha
			// cleared dogMenu, and it would reopen the menu.
			CancelInvoke ("dogMenuToggle");
			GameObject.Find("dogBtn").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,1000,0);

			GameObject[] gameObjs;
			gameObjs = GameObject.FindGameObjectsWithTag("prey");
			// Starting at 1000 also acts as a search radius. With prey at distances 30, 12 and
			// 1500, the loop keeps 30, then replaces it with 12. The object at 1500 never passes
			// the strict less-than test, so anything 1000 or more away is never chosen.
			float shortestDistance = 1000;
			float theDistance = 1000;
			GameObject closestObj = null;
			
			for (int i = 0; i < gameObjs.Length; i++) {
				// Only "prey" objects that carry a fawnMove component count, and the object
				// running this script is skipped.
				if (gameObjs[i].GetComponent<fawnMove>() && gameObjs[i] != this.gameObject){
					theDistance = Vector3.Distance (gameObjs [i].transform.position, dadVar.transform.position);
					if (theDistance < shortestDistance) {
						shortestDistance = theDistance;
						closestObj = gameObjs [i];
					}
				}

			}

			// When no deer qualifies, the dog's orders and icons are left alone. The menu below
			// still closes.
			if(closestObj != null){
			// dog wooof
			dogAudio.GetComponent<AudioSource>().Play();

			// followDeer is the only movement flag left true. The other methods in this file clear
			// the same set in the same way, so exactly one mode is active.
			dogVar.GetComponent<dogMove>().followObj = false;
			dogVar.GetComponent<dogMove>().followDeer = true;
			dogVar.GetComponent<dogMove>().followDAd = false;
			dogVar.GetComponent<dogMove>().followDrone = false;
			dogVar.GetComponent<dogMove>().stay = false;
			// The 20-second checkDadClose timer is restarted rather than added, so repeated
			// commands never stack several timers on dogMove.
			dogVar.GetComponent<dogMove>().CancelInvoke("checkDadClose");
			dogVar.GetComponent<dogMove>().Invoke("checkDadClose", 20);
			dogVar.GetComponent<dogMove>().target = closestObj.transform;
			dogVar.GetComponent<dogMove>().task = "dogFollowDeer";

			// The Unity object test is also true when the stored marker has been destroyed, so a
			// fresh marker is created in that case too.
			if(!preyMarkers){
				Quaternion rotation = new Quaternion(180, 0, 0, 0);
				// The marker is placed 3 units along the deer's up axis and parented to it, so it
				// moves with the deer.
				GameObject thePrefabDog = Instantiate(markerDog, closestObj.transform.position + (closestObj.transform.up * 3), closestObj.transform.rotation * rotation) as GameObject;
				thePrefabDog.transform.SetParent(closestObj.transform);
				thePrefabDog.SetActive(true);
				thePrefabDog.name = "preyMarker";
				preyMarkers = thePrefabDog.gameObject;

				closestObj.GetComponent<fawnMove>().animalMarker = thePrefabDog;
				// fawnMove gets a reference to the marker before Markerinvoke is scheduled, so
				// that routine can find it.
				closestObj.GetComponent<fawnMove>().Invoke("Markerinvoke", 0);
				
				
			} else {
				// A marker already exists, perhaps on another deer. Any running iTween on it is
				// removed before its owner is told to destroy it.
				if(preyMarkers.GetComponent<iTween>()){
					Destroy(preyMarkers.GetComponent<iTween>());
				}


				// This relies on the old marker still being a child of a fawnMove object, as set
				// when it was parented. Its pending lift and destroy calls are cancelled so they
				// cannot act after it is replaced.
				preyMarkers.transform.parent.GetComponent<fawnMove>().destroyMarker();
				preyMarkers.transform.parent.GetComponent<fawnMove>().CancelInvoke("liftMarker");
				preyMarkers.transform.parent.GetComponent<fawnMove>().CancelInvoke("destroyMarker");

				Quaternion rotation = new Quaternion(180, 0, 0, 0);
				GameObject thePrefabDog = Instantiate(markerDog, closestObj.transform.position + (closestObj.transform.up * 3), closestObj.transform.rotation * rotation) as GameObject;
				thePrefabDog.transform.SetParent(closestObj.transform);
				thePrefabDog.SetActive(true);
				thePrefabDog.name = "preyMarker";
				preyMarkers = thePrefabDog.gameObject;

				closestObj.GetComponent<fawnMove>().animalMarker = thePrefabDog;
				closestObj.GetComponent<fawnMove>().Invoke("Markerinvoke", 0);
			}


			// The dog's trail is switched on for this command, and dogFindTent does the same.
			dogVar.GetComponent<TrailRenderer>().enabled = true;

			GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
			GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = true;
			GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
			GameObject.Find("dogStayImg").GetComponent<Image>().enabled = false;
			GameObject.Find("dogDadImg").GetComponent<Image>().enabled = false;
			}

			// Everything from here runs whether or not a deer was found, so the menu always closes
			// after a command.
			GameObject.Find("dogDeerBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogFireBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogTentBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogStayBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogDadBtn").GetComponent<Button>().enabled = false;

			// The deer button and deer scroll fade over 0.5 seconds while most other elements take
			// 0.2.
			GameObject.Find("dogHolder").GetComponent<Image>().CrossFadeAlpha(0, 0.5f, false);
			GameObject.Find("dogDeerBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.5f, false);
			GameObject.Find("dogFireBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogTentBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogStayBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogDadBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);

			GameObject.Find("fireScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("tentScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("stayScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("deerScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.5f, false);
			GameObject.Find("dadScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);

			GameObject.Find("fireScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("tentScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("stayScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.5f, false);
			GameObject.Find("deerScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dadScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);

			// The 1.5-second delay before dogMenuAlpha outlasts the longest fade here, which is
			// 0.5 seconds.
			dogMenuPrecise = false;
			Invoke ("dogMenuAlpha", 1.5f);
		}
	}

	/// <summary>
	/// Sends the dog to the nearest tent and closes the menu, following the same guard and close
	/// sequence as dogFollowDeer but without a marker.
	/// </summary>
	public void dogFindTent(){
		if(dogMenu && dogMenuPrecise){
			EventSystem.current.SetSelectedGameObject(null);
			CancelInvoke ("dogMenuToggle");
			GameObject.Find("dogBtn").GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0,1000,0);

			GameObject[] gameObjs;
			// Unlike the deer search, tent objects are not filtered by component and this object
			// is not excluded. The same 1000-unit ceiling still applies.
			gameObjs = GameObject.FindGameObjectsWithTag("tent");
			float shortestDistance = 1000;
			float theDistance = 1000;
			GameObject closestObj = null;
			
			for (int i = 0; i < gameObjs.Length; i++) {
					theDistance = Vector3.Distance (gameObjs [i].transform.position, dadVar.transform.position);
					if (theDistance < shortestDistance) {
						shortestDistance = theDistance;
						closestObj = gameObjs [i];
					}

			}

			// With no tent within range, the dog's orders stay unchanged but the menu still
			// closes.
			if(closestObj != null){
			// dog wooof
			dogAudio.GetComponent<AudioSource>().Play();

			// followObj is the mode used for a fixed target, and the tent's transform becomes that
			// target.
			dogVar.GetComponent<dogMove>().followObj = true;
			dogVar.GetComponent<dogMove>().followDeer = false;
			dogVar.GetComponent<dogMove>().followDAd = false;
			dogVar.GetComponent<dogMove>().followDrone = false;
			dogVar.GetComponent<dogMove>().stay = false;
			dogVar.GetComponent<dogMove>().target = closestObj.transform;
			dogVar.GetComponent<dogMove>().CancelInvoke("checkDadClose");
			dogVar.GetComponent<dogMove>().Invoke("checkDadClose", 20);
			// The task string set here is what dogMenuToggle reads to pick the tent icon the next
			// time the menu opens.
			dogVar.GetComponent<dogMove>().task = "dogFindTent";
			dogVar.GetComponent<TrailRenderer>().enabled = true;


			GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
			GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
			GameObject.Find("dogTentImg").GetComponent<Image>().enabled = true;
			GameObject.Find("dogStayImg").GetComponent<Image>().enabled = false;
			GameObject.Find("dogDadImg").GetComponent<Image>().enabled = false;
			}

			GameObject.Find("dogDeerBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogFireBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogTentBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogStayBtn").GetComponent<Button>().enabled = false;
			GameObject.Find("dogDadBtn").GetComponent<Button>().enabled = false;



			// The dog holder, tent scroll and stay text fade over 0.5 seconds, and the rest fade
			// over 0.2 seconds.
			GameObject.Find("dogHolder").GetComponent<Image>().CrossFadeAlpha(0, 0.5f, false);
			GameObject.Find("dogDeerBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogFireBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogTentBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogStayBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dogDadBtn").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);

			GameObject.Find("fireScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("tentScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.5f, false);
			GameObject.Find("stayScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("deerScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dadScroll").GetComponent<Image>().CrossFadeAlpha(0, 0.2f, false);

			GameObject.Find("fireScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("tentScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("stayScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.5f, false);
			GameObject.Find("deerScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);
			GameObject.Find("dadScrollText").GetComponent<Text>().CrossFadeAlpha(0, 0.2f, false);

			dogMenuPrecise = false;
			// dogMenu is cleared 0.9 seconds from now, after the longest fade of 0.5 seconds has
			// finished, and the menu can then be opened again.
			Invoke ("dogMenuAlpha", 0.9f);

		}
	}




}
