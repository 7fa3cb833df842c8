/*
 * Runs a pickup trigger. It adds one to the diamond count of the object in dadOrBoyObject. Once
 * the counts on DadWalk3 and BoyWalk3 reach dadDiamonds and boyDiamonds, it moves or rotates
 * movingObject with iTween, plays audio, and can hand the camera to setCamObj. Start must run
 * first, because it caches the walkers, the main canvas, the audio object and movingObject's
 * starting angles. OnTriggerEnter schedules returnCam and endAudio through Invoke. These two
 * callbacks share camTarget, triggeredCamAngle and the two delays, and the later of them destroys
 * the trigger.
 */
using UnityEngine;
using System.Collections.Generic; // Now you can use List<>
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.AI;
using ProBuilder2.Common;
using AmplifyColor;

public class TriggerScriptsNumbered : MonoBehaviour
{
	GameObject boundy;
	GameObject boundy2;
	GameObject boundy3;
	/// <summary>
	/// Seconds the iTween move or rotation takes, and also the delay before endAudio runs.
	/// </summary>
	public int time=15;
	public AudioClip PUAudio;
	public GameObject movingObject;
	public GameObject dadOrBoyObject;
	public float movingx;
	public float movingy;
	public float movingz=20.0f;
	public int dadDiamonds;
	public int boyDiamonds;
	public bool rotate=false;
	public bool setCam=true;
	public GameObject setCamObj;
	/// <summary>
	/// Seconds before returnCam gives the camera back; it is compared with time to decide which
	/// callback destroys the trigger.
	/// </summary>
	public int ReturnCamDelay=6;
	Transform camTarget;
	public UnityEngine.Canvas enableCanvas;
	Canvas disableCanvas;
	public bool playAudioOnMovingObj=true;
	public bool playAudio = false;
	public float delayAudio;
	float startingy;
	/// <summary>
	/// Euler angles of movingObject at Start; the rotate path adds its offsets to these.
	/// </summary>
	float startingWallx;
	float startingWally;
	float startingWallz;
	public float movingWallx;
	public float movingWally;
	public float movingWallz;
	float movingWallx2;
	float movingWally2;
	float movingWallz2;
	float movingy2;
	GameObject audioGO;
	/// <summary>
	/// Latches after the first accepted hit so later entries do nothing; in the rotate path it
	/// latches only once the bounds overlap.
	/// </summary>
	bool isHit;
	/// <summary>
	/// Camera angle saved at the handover so returnCam can restore it.
	/// </summary>
	float triggeredCamAngle;

	void Start() {
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = gameObject;
		startingy = gameObject.transform.localPosition.y;
		startingWallx = movingObject.transform.eulerAngles.x;
		startingWally = movingObject.transform.eulerAngles.y;
		startingWallz = movingObject.transform.eulerAngles.z;

		// With no camera object assigned, the camera looks at movingObject instead.
		if(!setCamObj) {
			setCamObj = movingObject;
		}

		disableCanvas=GameObject.Find("Canvas").GetComponent<Canvas>();
		audioGO = GameObject.Find("AudioObj");

	}
	void OnTriggerEnter(Collider col)
	{
		// Both flags come from the hudBtns component on the object named Button and are read fresh
		// on every entry.
		bool piggyback=GameObject.Find("Button").GetComponent<hudBtns>().piggyback;
		bool carrying=GameObject.Find("Button").GetComponent<hudBtns>().carrying;

		// An entry by BoyWalk3 while piggyback is set and carrying is not does nothing.
		if(piggyback && !carrying && col.gameObject==boundy2) {

		} else {
			if(!rotate) {
		
				if(col.gameObject==dadOrBoyObject) {
					if(isHit == false) {
						isHit=true;





						// The colliding object's own counter goes up before both counters are
						// read, so this hit can itself meet the threshold; a count of 1 with
						// dadDiamonds 2 becomes 2 and passes.
						col.gameObject.GetComponent<ignorecollison> ().diamondCount += 1;
						int dadDs=boundy.GetComponent<ignorecollison> ().diamondCount;
						int boyDs=boundy2.GetComponent<ignorecollison> ().diamondCount;
						if(boyDs>=boyDiamonds && dadDs>=dadDiamonds) {
							if(enableCanvas != null) {
								// An inactive canvas object is activated first, because enabling
								// the component alone would not show it.
								if(!enableCanvas.gameObject.activeSelf) {
									enableCanvas.gameObject.SetActive(true);
								}
								enableCanvas.GetComponent<Canvas>().enabled=true;
							}

							if(playAudio) {
								if(playAudioOnMovingObj) {
									movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
								} else {
									GetComponent<AudioSource>().PlayDelayed(delayAudio);
								}
							}
							audioGO.GetComponent<AudioSource>().PlayOneShot(PUAudio, 1.0f);
							// Relative move by (movingx, movingy, movingz), starting after 0.1 s
							// and lasting time seconds, with AstarScan named as the completion
							// callback.
							iTween.MoveBy(movingObject, iTween.Hash("x", movingx, "y", movingy, "z", movingz, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,"time",time, "oncomplete", "AstarScan"));
							if(setCam) {

								float camD=GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;
								// A follow distance under 10 is pushed out to 20; larger distances
								// are kept.
								if(camD<10) {
									GameObject.Find("MainCam").GetComponent<smoothfollow>().distance =20f;
								}

								disableCanvas.GetComponent<Canvas>().enabled = false;
								triggeredCamAngle = GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation;
								GameObject.Find("MainCam").GetComponent<smoothfollow>().target = setCamObj.transform;
								GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = setCamObj.transform;
								camTarget=col.gameObject.transform;
								// Only the mesh is hidden; the object stays alive so the scheduled
								// callbacks can still run.
								GetComponent<MeshRenderer>().enabled = false;
								if(playAudio) {
									Invoke("endAudio", time);
									Invoke("returnCam", ReturnCamDelay);
									camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
								} else {
									Invoke("returnCam", ReturnCamDelay);
									camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
								}
							} else {
								GetComponent<MeshRenderer>().enabled = false;
								if(playAudio) {
									Invoke("endAudio", time);
								} else {
									Destroy(gameObject);
								}
							
							}
						} else {
							// Below the threshold the hit is still counted, the sound plays and
							// the trigger is removed at once.
							audioGO.GetComponent<AudioSource>().PlayOneShot(PUAudio, 1.0f);
							Destroy(gameObject);

						}
					}

				}
			}
			if(rotate) {
				if(col.gameObject==dadOrBoyObject) {
					
					if(isHit == false) {
						// In this path isHit stays false until the bounds overlap, so every entry
						// before that adds another count.
						col.gameObject.GetComponent<ignorecollison> ().diamondCount += 1;
						int dadDs=boundy.GetComponent<ignorecollison> ().diamondCount;
						int boyDs=boundy2.GetComponent<ignorecollison> ().diamondCount;
						if(boyDs>=boyDiamonds && dadDs>=dadDiamonds) {
							
							// The rotation runs only while DadWalk3 or BoyWalk3 overlaps this
							// trigger's collider bounds.
							if(boundy.GetComponent<Collider> ().bounds.Intersects (boundy3.GetComponent<Collider> ().bounds) || boundy2.GetComponent<Collider> ().bounds.Intersects (boundy3.GetComponent<Collider> ().bounds)) {
								isHit = true;
								if(enableCanvas != null) {
									if(!enableCanvas.gameObject.activeSelf) {
										enableCanvas.gameObject.SetActive(true);
									}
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
								// RotateTo takes absolute angles, so each offset is added to the
								// starting angle; a starting y of 90 with movingy 45 targets 135.
								movingWallx2 = movingx + startingWallx;	
								movingWally2 = movingy + startingWally;	
								movingWallz2 = movingz + startingWallz;	
								bool islocal= true;
								iTween.RotateTo (movingObject, iTween.Hash ("x", movingWallx2, "y", movingWally2, "z", movingWallz2, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,"time",time,"islocal",islocal));
							}

							// This camera handover runs even when the overlap test above failed.
							if(setCam) {
								disableCanvas.GetComponent<Canvas>().enabled = false;
								triggeredCamAngle = GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation;
								GameObject.Find("MainCam").GetComponent<smoothfollow>().target = setCamObj.transform;
								GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = setCamObj.transform;
								camTarget=col.gameObject.transform;

								
								
								GetComponent<MeshRenderer>().enabled = false;
								if(playAudio) {
									Invoke("endAudio", time);
									Invoke("returnCam", ReturnCamDelay);
									camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
								} else {
									Invoke("returnCam", ReturnCamDelay);
									camTarget.GetComponent<ThidPersonExampleController>().deactivated=true;
								}
							} else {
								GetComponent<MeshRenderer>().enabled = false;
								if(playAudio) {
									Invoke("endAudio", time);
								} else {
									Destroy(gameObject);
								}
								
							}
						} else {
							Destroy(gameObject);
						}
					}
				}
			}
		}
	}
	void returnCam() {
		// Restores the angle, the follow target and the depth-of-field target saved at the
		// handover, then gives control back.
		GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = triggeredCamAngle;
		GameObject.Find("MainCam").GetComponent<smoothfollow>().target = camTarget;
		GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = camTarget;
		camTarget.GetComponent<ThidPersonExampleController>().deactivated=false;
		disableCanvas.GetComponent<Canvas>().enabled = true;

		// Without audio this is the only callback, so it destroys the trigger. With audio it
		// destroys only when it runs after endAudio; time 15 with ReturnCamDelay 6 leaves that to
		// endAudio. With equal delays neither callback destroys it.
		if(!playAudio) {
			Destroy(gameObject);
		} else {
			if(ReturnCamDelay>time) {
				Destroy(gameObject);
			}
		}

	}

	void endAudio() {
		// Enables the fadeAudio component on movingObject instead of stopping that source
		// directly.
		if(playAudioOnMovingObj) {
			movingObject.GetComponent<fadeAudio>().enabled=true;
		} else {
			GetComponent<AudioSource>().Stop();
		}


		if(setCam) {

			// Destroys only when this runs after returnCam, which has already restored the camera.
			if(time>ReturnCamDelay) {
				Destroy(gameObject);
			}

		} else {
			Destroy(gameObject);
		}

	}
}
