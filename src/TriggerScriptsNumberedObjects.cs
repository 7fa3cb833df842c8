/*
 * Runs a trigger that fires for a named object, or for DadWalk3 while it carries an object with a
 * given name. Once the diamond counts on DadWalk3 and BoyWalk3 reach dadDiamonds and boyDiamonds,
 * it moves or rotates movingObject relative to its current pose, plays audio, and can point the
 * camera at movingObject. OnTriggerEnter runs four separate checks in turn: two for the named
 * object and two for DadWalk3, each split by rotate. The shared isHit flag means only the first
 * check that passes acts. The camera is handed back later by returnCam or endAudio through Invoke,
 * and each of them destroys the trigger.
 */
using UnityEngine;
using System.Collections.Generic; // Now you can use List<>
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.AI;
using ProBuilder2.Common;
using AmplifyColor;
public class TriggerScriptsNumberedObjects : MonoBehaviour
{
	GameObject boundy;
	GameObject boundy2;
	GameObject boundy3;
	public int time=15;
	public AudioClip PUAudio;
	public GameObject movingObject;
	/// <summary>
	/// A collider whose name equals this object's name or nameUsedAsTrigger fires the non-rotate
	/// check; the rotate check accepts only this object's name.
	/// </summary>
	public GameObject objectUsedAsTrigger;
	/// <summary>
	/// Also compared with the name of the object hudBtns reports as carried when DadWalk3 enters.
	/// </summary>
	public string nameUsedAsTrigger;
	public float movingx;
	public float movingy;
	public float movingz=20.0f;
	public int dadDiamonds;
	public int boyDiamonds;
	public int ReturnCamDelay=6;
	public UnityEngine.Canvas enableCanvas;
	/// <summary>
	/// When set, gravity is switched off on objectUsedAsTrigger's Rigidbody as the move starts.
	/// </summary>
	public bool disableGravity=false;
	public bool rotate=false;
	Transform camTarget;
	Canvas disableCanvas;
	public bool playAudioOnMovingObj=true;
	public bool playAudio = false;
	public float delayAudio;
	GameObject audioGO;
	/// <summary>
	/// Latched once the counts are met and before the overlap test, so a qualifying entry that
	/// fails the overlap still blocks all later checks.
	/// </summary>
	bool isHit;
	public bool setCam=true;
	GameObject carryingObj;
	GameObject btnObj;

	/// <summary>
	/// Caches scene objects by name; every branch of OnTriggerEnter relies on these lookups having
	/// found their objects.
	/// </summary>
	void Start() {
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = gameObject;
		disableCanvas=GameObject.Find("Canvas").GetComponent<Canvas>();
		audioGO = GameObject.Find("AudioObj");
		btnObj=GameObject.Find("Button");
	}
	void OnTriggerEnter(Collider col)
	{
			if(!rotate) {
				// Matching is by name, so any object with a matching name qualifies. Counts are
				// only read here and never increased.
				if(col.gameObject.name==objectUsedAsTrigger.name || col.gameObject.name == nameUsedAsTrigger) {
					int dadDs=boundy.GetComponent<ignorecollison> ().diamondCount;
					int boyDs=boundy2.GetComponent<ignorecollison> ().diamondCount;
					if(boyDs>=boyDiamonds && dadDs>=dadDiamonds && isHit==false) {
						isHit=true;
						// The colliding object's bounds must overlap this trigger's bounds for
						// anything to happen.
						if (col.gameObject.GetComponent<Collider>().bounds.Intersects (boundy3.GetComponent<Collider>().bounds))
						{
							if(enableCanvas != null) {
								// The canvas object is always activated before its component is
								// enabled.
								enableCanvas.gameObject.SetActive(true);
								enableCanvas.GetComponent<Canvas>().enabled = true;
							}
							if(playAudio) {
								if(playAudioOnMovingObj) {
									movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
								} else {
									GetComponent<AudioSource>().PlayDelayed(delayAudio);
								}
							}
							audioGO.GetComponent<AudioSource>().PlayOneShot(PUAudio, 1.0f);
							// Relative move by the three offsets, starting after 0.1 s and lasting
							// time seconds, with AstarScan named as the completion callback.
							iTween.MoveBy(movingObject, iTween.Hash("x", movingx, "y", movingy, "z", movingz, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,"time",time, "oncomplete", "AstarScan"));
							
							if(disableGravity) {
								objectUsedAsTrigger.GetComponent<Rigidbody>().useGravity=false;
							}
							if(setCam) {
								disableCanvas.GetComponent<Canvas>().enabled = false;
								GameObject.Find("MainCam").GetComponent<smoothfollow>().target = movingObject.transform;
								GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = movingObject.transform;

								// Control always returns to DadWalk3, whichever object set off the
								// trigger.
								camTarget=boundy.transform;
								GetComponent<MeshRenderer>().enabled = false;
								// With audio, only endAudio is scheduled, at time seconds, and it
								// also restores the camera; without audio, returnCam does that
								// after ReturnCamDelay.
								if(playAudio) {
									Invoke("endAudio", time);
									camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
								} else {
									Invoke("returnCam", ReturnCamDelay);
									camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
								}
							} else {
								GetComponent<MeshRenderer>().enabled = false;
								if(playAudio) {
									// This path waits a fixed 15 seconds, not time.
									Invoke("endAudio", 15f);
								} else {
									Destroy(gameObject);
								}
								
							}
						} else {
						}
					} else {
					}
				}
			}
		// The rotate check compares only against objectUsedAsTrigger's name, not
		// nameUsedAsTrigger.
		if(rotate && col.gameObject.name==objectUsedAsTrigger.name) {
			int dadDs=boundy.GetComponent<ignorecollison> ().diamondCount;
			int boyDs=boundy2.GetComponent<ignorecollison> ().diamondCount;
			if(boyDs>=boyDiamonds && dadDs>=dadDiamonds && isHit==false) {
				isHit=true;
				if (col.gameObject.GetComponent<Collider>().bounds.Intersects (boundy3.GetComponent<Collider>().bounds))
				{
					if(enableCanvas != null) {
						enableCanvas.gameObject.SetActive(true);
						enableCanvas.GetComponent<Canvas>().enabled = true;
					}
					if(playAudio) {
						if(playAudioOnMovingObj) {
							movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
						} else {
							GetComponent<AudioSource>().PlayDelayed(delayAudio);
						}
					}
					audioGO.GetComponent<AudioSource>().PlayOneShot(PUAudio, 1.0f);
					// RotateBy adds the offsets to the current rotation, so each run turns
					// movingObject further from wherever it stands.
					iTween.RotateBy (movingObject, iTween.Hash ("x", movingx, "y", movingy, "z", movingz, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,"time",time, "oncomplete", "AstarScan"));
					if(disableGravity) {
						objectUsedAsTrigger.GetComponent<Rigidbody>().useGravity=false;
					}
					if(setCam) {
						disableCanvas.GetComponent<Canvas>().enabled = false;
						GameObject.Find("MainCam").GetComponent<smoothfollow>().target = movingObject.transform;
						GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = movingObject.transform;
						
						camTarget=boundy.transform;
						GetComponent<MeshRenderer>().enabled = false;
						if(playAudio) {
							Invoke("endAudio", time);
							camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
						} else {
							Invoke("returnCam", ReturnCamDelay);
							camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
						}
					} else {
						GetComponent<MeshRenderer>().enabled = false;
						if(playAudio) {
							Invoke("endAudio", 15f);
						} else {
							Destroy(gameObject);
						}
						
					}
				} else {
				}
			} else {
			}
		}
		// Fires when DadWalk3 enters while hudBtns reports it carrying an object whose name equals
		// nameUsedAsTrigger.
		if(!rotate && col.gameObject==boundy) {
			if(btnObj.GetComponent<hudBtns>().carryingThisobj.gameObject.name == nameUsedAsTrigger) {
				carryingObj=btnObj.GetComponent<hudBtns>().carryingThisobj.gameObject;
				int dadDs=boundy.GetComponent<ignorecollison> ().diamondCount;
				int boyDs=boundy2.GetComponent<ignorecollison> ().diamondCount;
				if(boyDs>=boyDiamonds && dadDs>=dadDiamonds && isHit==false) {
					isHit=true;
					// Here the overlap is tested with DadWalk3's own collider against this
					// trigger.
					if (col.gameObject.GetComponent<Collider>().bounds.Intersects (boundy3.GetComponent<Collider>().bounds))
					{
						if(enableCanvas != null) {
							enableCanvas.gameObject.SetActive(true);
							enableCanvas.GetComponent<Canvas>().enabled = true;
						}
						if(playAudio) {
							if(playAudioOnMovingObj) {
								movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
							} else {
								GetComponent<AudioSource>().PlayDelayed(delayAudio);
							}
						}
						audioGO.GetComponent<AudioSource>().PlayOneShot(PUAudio, 1.0f);
						iTween.MoveBy(movingObject, iTween.Hash("x", movingx, "y", movingy, "z", movingz, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,"time",time, "oncomplete", "AstarScan"));
						
						if(disableGravity) {
							objectUsedAsTrigger.GetComponent<Rigidbody>().useGravity=false;
						}
						if(setCam) {
							disableCanvas.GetComponent<Canvas>().enabled = false;
							GameObject.Find("MainCam").GetComponent<smoothfollow>().target = movingObject.transform;
							GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = movingObject.transform;
							
							camTarget=boundy.transform;
							GetComponent<MeshRenderer>().enabled = false;
							if(playAudio) {
								Invoke("endAudio", time);
								camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
							} else {
								Invoke("returnCam", ReturnCamDelay);
								camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
							}
						} else {
							GetComponent<MeshRenderer>().enabled = false;
							if(playAudio) {
								Invoke("endAudio", 15f);
							} else {
								Destroy(gameObject);
							}
							
						}
					} else {
					}
				} else {
				}
			}
		}
		// Rotate counterpart of the carrying check, ending in the same relative RotateBy.
		if(rotate && col.gameObject==boundy) {
			if(btnObj.GetComponent<hudBtns>().carryingThisobj.gameObject.name == nameUsedAsTrigger) {
				int dadDs=boundy.GetComponent<ignorecollison> ().diamondCount;
				int boyDs=boundy2.GetComponent<ignorecollison> ().diamondCount;
				if(boyDs>=boyDiamonds && dadDs>=dadDiamonds && isHit==false) {
					isHit=true;
					if (col.gameObject.GetComponent<Collider>().bounds.Intersects (boundy3.GetComponent<Collider>().bounds))
					{
						if(enableCanvas != null) {
							enableCanvas.gameObject.SetActive(true);
							enableCanvas.GetComponent<Canvas>().enabled = true;
						}
						if(playAudio) {
							if(playAudioOnMovingObj) {
								movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
							} else {
								GetComponent<AudioSource>().PlayDelayed(delayAudio);
							}
						}
						audioGO.GetComponent<AudioSource>().PlayOneShot(PUAudio, 1.0f);
						iTween.RotateBy (movingObject, iTween.Hash ("x", movingx, "y", movingy, "z", movingz, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,"time",time, "oncomplete", "AstarScan"));
						if(disableGravity) {
							objectUsedAsTrigger.GetComponent<Rigidbody>().useGravity=false;
						}
						if(setCam) {
							disableCanvas.GetComponent<Canvas>().enabled = false;
							GameObject.Find("MainCam").GetComponent<smoothfollow>().target = movingObject.transform;
							GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = movingObject.transform;
							
							camTarget=boundy.transform;
							GetComponent<MeshRenderer>().enabled = false;
							if(playAudio) {
								Invoke("endAudio", time);
								camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
							} else {
								Invoke("returnCam", ReturnCamDelay);
								camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
							}
						} else {
							GetComponent<MeshRenderer>().enabled = false;
							if(playAudio) {
								Invoke("endAudio", 15f);
							} else {
								Destroy(gameObject);
							}
							
						}
					} else {
					}
				} else {
				}
			}
		}
	}
	void returnCam() {
		disableCanvas.GetComponent<Canvas>().enabled = true;
		camTarget.GetComponent<ThidPersonExampleController>().deactivated=false;
		// Destroy takes effect at the end of the frame, so the camera lines below still run.
		Destroy(gameObject);
		GameObject.Find("MainCam").GetComponent<smoothfollow>().target = camTarget;
		GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = camTarget;
	}
	
	/// <summary>
	/// Scheduled only when playAudio is set. It restores the camera only if setCam handed it away,
	/// then fades or stops the audio and always destroys the trigger.
	/// </summary>
	void endAudio() {
		if(setCam) {
			disableCanvas.GetComponent<Canvas>().enabled = true;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().target = camTarget;
			GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = camTarget;
			camTarget.GetComponent<ThidPersonExampleController>().deactivated=false;
		}
		if(playAudioOnMovingObj) {
			movingObject.GetComponent<fadeAudio>().enabled=true;
		} else {
			GetComponent<AudioSource>().Stop();
		}
		Destroy(gameObject);

	}
}
