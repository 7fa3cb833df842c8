/*
 * Acts as a socket for objects named diamondCharger. Each charger that enters is made kinematic,
 * tweened onto this trigger over five seconds and counted in scoreKeep1 on the hudBtns component
 * of Button. Once that count reaches neededScore, movingObject is either moved by the offsets or,
 * with rotate set, turned to its starting Euler angles plus the offsets. With setCam, setCamera
 * hands the camera to setCamObj and freezes DadWalk3's controller, and returnCam restores both
 * ReturnCamDelay seconds later and destroys this trigger. Without setCam the trigger removes
 * itself at once, or after endAudio when audio plays.
 */
using UnityEngine;

public class energyTrigger : MonoBehaviour
{
	
	
	GameObject boundy;
	GameObject boundy2;
	GameObject boundy3;
	public GameObject movingObject;
	Transform camTarget;
	public Canvas enableCanvas;
	/// <summary>
	/// scoreKeep1 lives on hudBtns, so every energyTrigger instance adds to the same count that is
	/// checked against this threshold.
	/// </summary>
	public int neededScore = 1;
	public int time = 15;
	public float movingx;
	public float movingy;
	public float movingz = 20;
	public bool rotate;
	public bool setCamRot;
	public float CamRot;
	public GameObject setCamObj;
	public bool setCam = true;
	public int ReturnCamDelay = 6;
	Canvas disableCanvas;
	public bool playAudioOnMoving;
	float startingy;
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
	float IniCamRot;
	GameObject mainCamera;
	GameObject animalObj;
	void Start()
	{
		boundy = GameObject.Find("Button");
		boundy2 = GameObject.Find("DadWalk3");
		mainCamera = GameObject.Find("MainCam");
		boundy3 = gameObject;
		
		startingy = gameObject.transform.localPosition.y;
		
		// Euler angles are recorded here, not position, because rotate mode turns movingObject to
		// these angles plus the offsets; for example, a starting yaw of 90 with movingy 45 targets
		// 135.
		startingWallx = movingObject.transform.eulerAngles.x;
		startingWally = movingObject.transform.eulerAngles.y;
		startingWallz = movingObject.transform.eulerAngles.z;
		if(!setCamObj)
		{
			setCamObj = movingObject;
		}
		disableCanvas = GameObject.Find("Canvas").GetComponent<Canvas>();
		}
	
	void OnTriggerEnter (Collider col)
	{
		if (!rotate)
		{
			if (col.gameObject.name == "diamondCharger")
			{
				IniCamRot = mainCamera.GetComponent<smoothfollow>().targetRotation;
				Destroy(col.gameObject.GetComponent<CarryButtonShow>());
				// When carrying, hudBtns.carryObject is called and DadWalk3's animation is stopped
				// before the charger is made kinematic and tweened.
				if (GameObject.Find("Button").GetComponent<hudBtns>().carrying)
				{
					GameObject.Find("Button").GetComponent<hudBtns>().carryObject();
					GameObject.Find("DadWalk3").GetComponent<Animation>().Stop();
				}
				col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
				// The charger is counted before the threshold check, so the charger that reaches
				// neededScore triggers the move itself; with neededScore 1 that is the first one.
				boundy.GetComponent<hudBtns>().scoreKeep1 = boundy.GetComponent<hudBtns>().scoreKeep1 + 1;
				iTween.MoveTo (col.gameObject, iTween.Hash("x", transform.position.x, "y",transform.position.y, "z",transform.position.z, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,  "time", 5f, "oncomplete", "AstarScan"));
				iTween.RotateTo (col.gameObject, iTween.Hash("x",transform.rotation.x, "y",transform.rotation.y, "z",transform.rotation.z, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,  "time", 5f, "oncomplete", "AstarScan"));
				
				
				
				if(enableCanvas)
				{
					enableCanvas.GetComponent<Canvas>().enabled = true;
				}
				int scroepk = boundy.GetComponent<hudBtns>().scoreKeep1;
				
				
				if(scroepk >= neededScore)
				{
					
					// MoveBy adds the offsets to movingObject's current placement instead of
					// aiming at a fixed point.
					iTween.MoveBy (movingObject, iTween.Hash("x", movingx, "y", movingy, "z", movingz, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,  "time", time, "oncomplete", "AstarScan"));
	
						if(setCam)
						{
							// setCamera runs four seconds later, while the charger's five-second
							// tween is in its last second.
							Invoke("setCamera", 4f);
						}else
						{
							// With audio it is only deactivated, so the endAudio invoke below still
							// runs; endAudio then destroys it.
							if(playAudioOnMoving) gameObject.SetActive(false); else Destroy(gameObject);
							
							if(playAudioOnMoving)
							{
								movingObject.GetComponent<AudioSource>().PlayDelayed (0f);
								Invoke("endAudio", time);
							}
						}
					
				}else
				{
					// Below the threshold the trigger removes itself right away, so it accepts a
					// single charger.
					Destroy(gameObject);
				}
			}
		}
		if (rotate)
		{
			if (col.gameObject.name == "diamondCharger")
			{
				Destroy(col.gameObject.GetComponent<CarryButtonShow>());
				IniCamRot = mainCamera.GetComponent<smoothfollow>().targetRotation;
				if (GameObject.Find("Button").GetComponent<hudBtns>().carrying)
				{
					GameObject.Find("Button").GetComponent<hudBtns>().carryObject();
					GameObject.Find("DadWalk3").GetComponent<Animation>().Stop();
				}
				col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
				boundy.GetComponent<hudBtns>().scoreKeep1 = boundy.GetComponent<hudBtns>().scoreKeep1 + 1;
				iTween.MoveTo (col.gameObject, iTween.Hash("x", transform.position.x, "y",transform.position.y, "z",transform.position.z, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,  "time", 5f, "oncomplete", "AstarScan"));
				iTween.RotateTo (col.gameObject, iTween.Hash("x",transform.rotation.x, "y",transform.rotation.y, "z",transform.rotation.z, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,  "time", 5f, "oncomplete", "AstarScan"));
				
				int scroepk = boundy.GetComponent<hudBtns>().scoreKeep1;
				
				
				if(scroepk >= neededScore)
				{
					// Unlike the moving mode, this target is absolute: the starting angles plus
					// the offsets, applied in local space.
					movingWallx2 = movingx + startingWallx;
					movingWally2 = movingy + startingWally;
					movingWallz2 = movingz + startingWallz;
					bool localmove = true;
					iTween.RotateTo (movingObject, iTween.Hash("x", movingWallx2, "y", movingWally2, "z", movingWallz2, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1,  "time", time, "islocal", localmove));
					
					
				}
				// This camera and audio step runs whether or not neededScore was reached, unlike
				// the moving mode, where it waits for the threshold.
				if(setCam)
						{
							Invoke("setCamera", 4f);
						}else
						{
							// With audio it is only deactivated, so the endAudio invoke below still
							// runs; endAudio then destroys it.
							if(playAudioOnMoving) gameObject.SetActive(false); else Destroy(gameObject);
							
							if(playAudioOnMoving)
							{
								movingObject.GetComponent<AudioSource>().PlayDelayed (0f);
								Invoke("endAudio", time);
							}
						}
					
			}
		}
	}
	/// <summary>
	/// Undoes setCamera. It restores the saved yaw, points the follow and depth-of-field targets
	/// back at DadWalk3, and re-enables its controller and the HUD canvas. It then destroys this
	/// trigger. It depends on camTarget having been set in setCamera.
	/// </summary>
	void returnCam()
	{
		mainCamera.GetComponent<smoothfollow>().targetRotation = IniCamRot;
		mainCamera.transform.rotation = Quaternion.Euler(new Vector3(mainCamera.transform.eulerAngles.x, IniCamRot, mainCamera.transform.eulerAngles.z));
		mainCamera.GetComponent<smoothfollow>().target = camTarget;
		mainCamera.GetComponent<FxPro>().DOFParams.Target = camTarget;
		camTarget.GetComponent<ThidPersonExampleController>().deactivated = false;
		disableCanvas.GetComponent<Canvas>().enabled = true;
		Destroy(gameObject);
	}
	void setCamera()
	{
			// Audio started here is handed to fadeAudio by endAudio after ReturnCamDelay, the same
			// moment returnCam fires.
			if(playAudioOnMoving)
			{
				movingObject.GetComponent<AudioSource>().PlayDelayed (0f);
				Invoke("endAudio", ReturnCamDelay);
			}
		bool zommOn = GameObject.Find("Button").GetComponent<hudBtns>().zommVar;
		if(zommOn)
		{
			GameObject.Find("Button").GetComponent<hudBtns>().camBtn();
		}
		float distc = GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;
		// A follow distance under 10, such as 6, becomes 20; a distance of 10 or more is left as
		// it is.
		if(distc < 10)
		{
			//zomm back out
			GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = 20f;
			
		}
		disableCanvas.GetComponent<Canvas>().enabled = false;
		
		mainCamera.GetComponent<smoothfollow>().targetRotation = CamRot;
		mainCamera.transform.rotation = Quaternion.Euler(new Vector3(mainCamera.transform.eulerAngles.x, CamRot, mainCamera.transform.eulerAngles.z));
		mainCamera.GetComponent<smoothfollow>().target = setCamObj.transform;
		mainCamera.GetComponent<FxPro>().DOFParams.Target = setCamObj.transform;
		camTarget = boundy2.transform;
		// Only the mesh is hidden, because the object must stay alive for the pending returnCam
		// invoke.
		gameObject.GetComponent<MeshRenderer>().enabled = false;
		camTarget.GetComponent<ThidPersonExampleController>().deactivated = true;
		Invoke("returnCam", ReturnCamDelay);
		
	}
	void letgoAnimal()
	{
		Invoke("destroyAnimal", 1f);
	}
	void endAudio()
	{
		if(playAudioOnMoving)
		{
			movingObject.GetComponent<fadeAudio>().enabled = true;
		}
		// With setCam, returnCam destroys this trigger, so endAudio destroys it only on the path
		// without the camera.
		if(!setCam) Destroy(gameObject);
	}
}
