/*
 * Switches which character the player drives and the camera follows (father, boy, both, or the
 * boy's egg form), toggles slow motion, and toggles character markers and a pointer, all as HUD
 * button handlers. Nearly every scene object is looked up by name through GameObject.Find on each
 * call, so renaming a scene object breaks these handlers. Camera framing passes between characters
 * through the Initial* fields of each character's ignorecollison component: a switch first saves
 * the current smoothfollow height, distance and rotation on the character being left, then may
 * restore the values stored on the one being chosen. Flags such as camOnBoy, BirdeyeVar,
 * carryingBoy, charMarkers and boyPointerOn are shared with the rest of the class, and each
 * handler both reads and sets them.
 */
using UnityEngine;
using UnityEngine.UI;


using UnityEngine.SceneManagement;


using UnityStandardAssets.ImageEffects;

public partial class hudBtns : MonoBehaviour
{
	/// <summary>
	/// Makes the father the selected character. Boat mode takes a separate branch that always
	/// restores the father's stored framing; on foot the framing is restored only when the two
	/// characters are far apart, and the father may be put back on the pet horse.
	/// </summary>
	public void fatherBtn()
	{

	

		// With a gamepad, the FxPro depth-of-field focus is moved to the father.
		if(gamePad==true)
		{
			GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target=GameObject.Find("DadWalk3").transform;
		}

		// camLockDad decides whether the camera joystick is turned off and smoothfollow is locked
		// for the father; the same flag later sets the camLockBtn scale.
		if(camLockDad==true)
		{
			GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled=false;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedcam=true;
		}
		else
		{
			GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled=true;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedcam=false;
		}



		// The current framing is stored on the boy before the target changes, so a later boyBtn
		// can return to it.
		GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight=GameObject.Find("MainCam").GetComponent<smoothfollow>().height;

		GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist=GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;
		GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle=GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation;




		// In boat mode the dadmove flags and the character controllers' enabled state are left
		// untouched; only the boy's controller is switched off.
		if (boating == true) 
		{
			GameObject.Find ("MainCam").GetComponent<smoothfollow> ().target = GameObject.Find ("DadWalk3").transform;
			SetupObj.GetComponent<qualitySetup> ().miniMap.GetComponent<MiniMapController> ().target = GameObject.Find("DadWalk3").transform;
			// Unlike the on-foot branch, the father's saved framing is applied here whatever the
			// distance between the characters.
			GameObject.Find ("MainCam").GetComponent<smoothfollow> ().height = GameObject.Find ("DadWalk3").GetComponent<ignorecollison> ().InitialcameraHeight;
			GameObject.Find ("MainCam").GetComponent<smoothfollow> ().distance = GameObject.Find ("DadWalk3").GetComponent<ignorecollison> ().InitialcameraDist;
			GameObject.Find ("MainCam").GetComponent<smoothfollow> ().targetRotation = GameObject.Find ("DadWalk3").GetComponent<ignorecollison> ().InitialcameraAngle;

			BirdeyeVar = false;
			camOnBoy = false;

			GameObject.Find("fatherSelected").GetComponent<Image>().enabled=true;
			GameObject.Find("bothSelected").GetComponent<Image>().enabled=false;
			GameObject.Find("boySelected").GetComponent<Image>().enabled=false;

			// Only one AudioListener is left enabled, on the character now in focus.
			GameObject.Find("DadWalk3").GetComponent<AudioListener>().enabled=true;
			GameObject.Find("BoyWalk3").GetComponent<AudioListener>().enabled=false;


			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().enabled=false;

			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer=false;


			// The button is shown by scale 1 and hidden by scale 0 rather than deactivated; it
			// stays active, which GameObject.Find needs because it only returns active objects.
			if(camLockDad==true)
			{
				GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			}
			else
			{
				GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale=new Vector3(0,0,0);
			}

			// The boat may not exist in the scene, so its presence is tested before its
			// BoatController is marked as driven by the selected player.
			if(GameObject.Find("boat"))
			{
				GameObject.Find("boat").GetComponent<BoatController>().selectedPlayer=true;
			}

		}
		else 
		{
			BirdeyeVar = false;
			camOnBoy = false;


			// On foot, the father's voice clip plays, and the dadmove flags move the father and
			// hold the boy.
			dadAudio.GetComponent<AudioSource>().Play();
			GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove = true;
			GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().dadmove = false;
			GameObject.Find ("MainCam").GetComponent<smoothfollow> ().target = GameObject.Find ("DadWalk3").transform;
			SetupObj.GetComponent<qualitySetup> ().miniMap.GetComponent<MiniMapController> ().target = GameObject.Find("DadWalk3").transform;



			GameObject.Find("fatherSelected").GetComponent<Image>().enabled=true;
			GameObject.Find("bothSelected").GetComponent<Image>().enabled=false;
			GameObject.Find("boySelected").GetComponent<Image>().enabled=false;
			GameObject.Find("noneSelected").GetComponent<Image>().enabled=false;
			if(eggBoy)
			{
				GameObject.Find("eggboy").GetComponent<eggAnimate>().selectedPlayer=false;
			}

			// Framing snaps only past 11 units: with the characters 12 units apart the father's
			// stored height, distance and angle are applied at once, while at 9 units the camera
			// keeps its current framing and simply retargets.
			float dist = Vector3.Distance(dadVar.transform.position, boyVar.transform.position);
			if(dist>11)
			{

				// Both damping values go to 100 for the jump. redampOnSwitch is scheduled half a
				// second later through Invoke by its name as a string, so renaming that method
				// silently stops the call.
				GameObject.Find("MainCam").GetComponent<smoothfollow>().heightDamping=100f;
				GameObject.Find("MainCam").GetComponent<smoothfollow>().DistanceDamping=100f;
				GameObject.Find("MainCam").GetComponent<smoothfollow>().height = GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight;
				GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist;
				GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle;

				GameObject.Find("MainCam").transform.rotation=Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x,GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle,GameObject.Find("MainCam").transform.rotation.z));


				Invoke("redampOnSwitch", .5f);
			}

			// With tap-to-move on, the listeners, controllers, selection flags and the Target
			// object stay as they were.
			if(taptomove==false)
			{
				GameObject.Find("DadWalk3").GetComponent<AudioListener>().enabled=true;
				GameObject.Find("BoyWalk3").GetComponent<AudioListener>().enabled=false;

				GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().enabled=true;
				GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().enabled=false;

				GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer=true;
				GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer=false;

				// Target is moved onto the father and parented to him, so it travels with the
				// selected character.
				GameObject.Find("Target").transform.position=GameObject.Find("DadWalk3").transform.position;
				GameObject.Find("Target").transform.SetParent(GameObject.Find("DadWalk3").transform);
				GameObject.Find("Target").transform.localPosition.Set(0,0,0);
			}


			if(camLockDad==true)
			{
				GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
			}
			else
			{
				GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale=new Vector3(0,0,0);
			}






			// The horse is remounted only if a petHorse object exists. Both characters lose
			// selectedPlayer, so neither walking controller drives while riding.
			if(petHorsing==true)
			{
				if(GameObject.Find("petHorse"))
				{
					horsing=true;
					petHorsing=true;


					dadVar.GetComponent<ThidPersonExampleController>().selectedPlayer=false;
					boyVar.GetComponent<ThidPersonExampleController>().selectedPlayer=false;

					// The CharacterController is turned off before the position is written,
					// because an enabled CharacterController can override a direct
					// transform.position change.
					dadVar.GetComponent<CharacterController> ().enabled = false;
					dadVar.GetComponent<CharacterMotor> ().enabled = false;

					dadVar.transform.position=GameObject.Find("horsePetPlaceDad").transform.position;
					dadVar.transform.rotation = GameObject.Find("horsePetPlaceDad").transform.rotation;
					// Parenting the father to the saddle point makes him move with the horse; any
					// falling state is cleared so he is not dropped out of it.
					dadVar.transform.SetParent(GameObject.Find("horsePetPlaceDad").transform);
					dadVar.GetComponent<ThidPersonExampleController> ().stopFallingFunc ();
					dadVar.GetComponent<ThidPersonExampleController> ().falling = false;
					dadVar.GetComponent<ThidPersonExampleController> ().hitchHorse = false;

					// The horse is set to be ridden rather than to stay, linger or follow, and is
					// made kinematic with gravity off while its own CharacterMotor is enabled.
					GameObject.Find("petHorse").GetComponent<pethorse>().reigned=true;
					GameObject.Find("petHorse").GetComponent<pethorse>().stay=false;
					GameObject.Find("petHorse").GetComponent<pethorse>().stayAwhile=false;
					GameObject.Find("petHorse").GetComponent<pethorse>().followDAd=false;
					GameObject.Find("petHorse").GetComponent<Rigidbody>().useGravity=false;

					GameObject.Find("petHorse").GetComponent<CharacterMotor> ().enabled = true;
					GameObject.Find("petHorse").GetComponent<Rigidbody>().isKinematic=true;
				}
			}

		}
	}
	/// <summary>
	/// Makes the boy the selected character. If the boy is in egg form, the camera and minimap
	/// follow the eggboy object instead; if he is being carried, focus stays where it is. In every
	/// case the father's current framing is saved first.
	/// </summary>
	public void boyBtn()
	{
		BirdeyeVar = false;



		if(gamePad==true)
		{
			GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target=GameObject.Find("BoyWalk3").transform;
		}

		// A pending walk-to-father turns into carrying: carryingBoy is set before piggyBackBtngood
		// runs, and carryingBoy is read again below to decide whether focus moves to the boy.
		if(walkToDad==true)
		{
			walkToDad=false;
			carryingBoy=true;
			piggyBackBtngood();
		}


		// The boy is never the boat driver, so the boat's selectedPlayer is cleared when he is
		// chosen.
		if(boating==true)
		{
			if(GameObject.Find("boat"))
			{
				GameObject.Find("boat").GetComponent<BoatController>().selectedPlayer=false;
			}
		}

		// The current framing is saved on the father, mirroring what fatherBtn stores on the boy.
		GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight=GameObject.Find("MainCam").GetComponent<smoothfollow>().height;

		GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist=GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;
		GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle=GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation;




		if(camLockBoy==true)
		{
			GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled=false;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedcam=true;
		}
		else
		{
			GameObject.Find("MainCam").GetComponent<CameraJoystick>().enabled=true;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedcam=false;
		}

		// The horse is told to stay and is no longer reined while the boy is selected.
		if(petHorsing==true)
		{
			if(GameObject.Find("petHorse"))
			{
				GameObject.Find("petHorse").GetComponent<pethorse>().stay=true;
				GameObject.Find("petHorse").GetComponent<pethorse>().reigned=false;
			}
		}

		// Bow aiming is ended through debowedAimBtn before control changes hands.
		if(bowedAim==true)
		{
			debowedAimBtn();

		}


		if(boyEgg==false)
		{

			// If the boy is being carried, nothing in this branch runs and focus remains on the
			// father.
			if(carryingBoy==false)
			{
				camOnBoy=true;
				boyAudio.GetComponent<AudioSource>().Play();
				GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().dadmove = true;
				GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove = false;
				GameObject.Find ("MainCam").GetComponent<smoothfollow> ().target = GameObject.Find ("BoyWalk3").transform;
				SetupObj.GetComponent<qualitySetup> ().miniMap.GetComponent<MiniMapController> ().target = GameObject.Find("BoyWalk3").transform;

				GameObject.Find("fatherSelected").GetComponent<Image>().enabled=false;
				GameObject.Find("bothSelected").GetComponent<Image>().enabled=false;
				GameObject.Find("boySelected").GetComponent<Image>().enabled=true;
				GameObject.Find("noneSelected").GetComponent<Image>().enabled=false;

				// The father's falling state is stopped as control leaves him.
				dadVar.GetComponent<ThidPersonExampleController>().stopFallingFunc ();

				float dist = Vector3.Distance(dadVar.transform.position, boyVar.transform.position);
				// The same 11-unit rule as in fatherBtn applies, using the boy's stored framing.
				if(dist>11)
				{
					GameObject.Find("MainCam").GetComponent<smoothfollow>().heightDamping=100f;
					GameObject.Find("MainCam").GetComponent<smoothfollow>().DistanceDamping=100f;
					GameObject.Find("MainCam").GetComponent<smoothfollow>().height = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight;
					GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist;
					GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle;

					GameObject.Find("MainCam").transform.rotation=Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x,GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle,GameObject.Find("MainCam").transform.rotation.z));


					Invoke("redampOnSwitch", .5f);
				}
				if(taptomove==false)
				{
					GameObject.Find("DadWalk3").GetComponent<AudioListener>().enabled=false;
					GameObject.Find("BoyWalk3").GetComponent<AudioListener>().enabled=true;

					GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().enabled=false;
					GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().enabled=true;

					GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer=false;
					GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer=true;

					GameObject.Find("Target").transform.position=GameObject.Find("BoyWalk3").transform.position;
					GameObject.Find("Target").transform.SetParent(GameObject.Find("BoyWalk3").transform);
					GameObject.Find("Target").transform.localPosition.Set(0,0,0);
				}

			}

		}
		else
		{
			// In egg form, the camera and minimap follow the eggboy object, but the selection
			// flags, listeners and controllers still go to BoyWalk3.
			camOnBoy=true;
			GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().dadmove = true;
			GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove = false;
			GameObject.Find ("MainCam").GetComponent<smoothfollow> ().target =GameObject.Find ("eggboy").transform;
			SetupObj.GetComponent<qualitySetup> ().miniMap.GetComponent<MiniMapController> ().target = GameObject.Find("eggboy").transform;


			GameObject.Find("fatherSelected").GetComponent<Image>().enabled=false;
			GameObject.Find("bothSelected").GetComponent<Image>().enabled=false;
			GameObject.Find("boySelected").GetComponent<Image>().enabled=true;
			GameObject.Find("noneSelected").GetComponent<Image>().enabled=false;


			// Here the boy's saved framing is applied with no distance check and without raising
			// the damping.
			GameObject.Find("MainCam").GetComponent<smoothfollow>().height = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle;
			if(taptomove==false)
			{
				GameObject.Find("DadWalk3").GetComponent<AudioListener>().enabled=false;
				GameObject.Find("BoyWalk3").GetComponent<AudioListener>().enabled=true;

				GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().enabled=false;
				GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().enabled=true;

				GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer=false;
				GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer=true;

				// The eggboy's own selectedPlayer is set only when the eggBoy flag is on and
				// tap-to-move is off.
				if(eggBoy)
				{
					GameObject.Find("eggboy").GetComponent<eggAnimate>().selectedPlayer=true;
				}

				GameObject.Find("Target").transform.position=GameObject.Find("BoyWalk3").transform.position;
				GameObject.Find("Target").transform.SetParent(GameObject.Find("BoyWalk3").transform);
				GameObject.Find("Target").transform.localPosition.Set(0,0,0);
			}

		}


		// Visibility of the lock button follows the boy's lock flag, not the father's.
		if(camLockBoy==true)
		{
			GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
		}
		else
		{
			GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale=new Vector3(0,0,0);
		}
	}

	/// <summary>
	/// Toggles slow motion. Starting it requires a full gauge; pressing again while slowed asks
	/// reDoTimeScale to end it early.
	/// </summary>
	public void switchBtn()
	{
		if(isInSloMo==false)
		{

			// Slow motion starts only when sloMoAmount is exactly 20; at any other value the press
			// does nothing while not in slow motion.
			if(sloMoAmount==20)
			{
				Time.timeScale=.25f;

				// The image effect may be absent from the camera, so its blur is set only when
				// GetComponent returns one.
				if(GameObject.Find("MainCam").GetComponent<VignetteAndChromaticAberration>())
				{
					GameObject.Find("MainCam").GetComponent<VignetteAndChromaticAberration>().blurSpread=10.33f;

					GameObject.Find("MainCam").GetComponent<VignetteAndChromaticAberration>().blur=1.2f;
				}

				// The pause canvas is activated so that GameObject.Find can reach it on the next
				// line, and its Canvas is then disabled so it stays hidden while its pauseMenu is
				// flagged as in slow motion.
				SetupObj.GetComponent<qualitySetup> ().pauseCanvas.SetActive (true);
				GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().inSloMo = true;

				SetupObj.GetComponent<qualitySetup> ().pauseCanvas.GetComponent<Canvas> ().enabled = false;

				// attack2 is reset to attack2Total.
				attack2=attack2Total;

				// Invoke runs on scaled time, so at a timeScale of .25 this 5-second call comes
				// after about 20 real seconds unless it is cancelled.
				Invoke("reDoTimeScale",5f);
			
				// Depletion starts immediately and repeats every quarter second of scaled time,
				// and any running replenish loop is stopped so the two do not run together.
				InvokeRepeating("sloMoDeplete",0f,.25f);
				CancelInvoke("sloMoReplenish");

				// The gauge elements fade to full alpha over 2 seconds; the true argument ignores
				// timeScale, so the fade is not slowed.
				GameObject.Find("sloMoGauge").GetComponent<Image>().CrossFadeAlpha(1,2,true);
				GameObject.Find("sloMoGauge2").GetComponent<Image>().CrossFadeAlpha(1,2,true);

				GameObject.Find("sloMoBar").GetComponent<Image>().CrossFadeAlpha(1,2,true);
				GameObject.Find("sloMoText").GetComponent<Text>().CrossFadeAlpha(1,2,true);

				GameObject.Find("sloMoBar").GetComponent<Image>().color=new Color32(155, 248, 252, 255);


				isInSloMo=true;

				// camOnBoy picks which character receives a low-pass filter with a 300 Hz cutoff,
				// which muffles the audio it affects.
				if(camOnBoy==true)
				{
					boyVar.AddComponent<AudioLowPassFilter> ();
					boyVar.GetComponent<AudioLowPassFilter> ().cutoffFrequency=300f;
				}
				else
				{
					dadVar.AddComponent<AudioLowPassFilter> ();
					dadVar.GetComponent<AudioLowPassFilter> ().cutoffFrequency=300f;
				}
			}
			
		}
		else
		{

			// Any pending end of slow motion is cancelled and replaced by one with zero delay, so
			// the timed call cannot fire a second time.
			CancelInvoke("reDoTimeScale");
			Invoke("reDoTimeScale",0);
		}

	}

	/// <summary>
	/// Selects both characters with the father leading. Both move, and the camera follows the
	/// father; the minimap target is left as it was.
	/// </summary>
	public void bothBtn()
	{
		BirdeyeVar = false;
		camOnBoy=false;



		if(gamePad==true)
		{
			GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target=GameObject.Find("DadWalk3").transform;
		}


		// The horse is set back to reined and no longer told to stay.
		if(petHorsing==true)
		{
			if(GameObject.Find("petHorse"))
			{
				GameObject.Find("petHorse").GetComponent<pethorse>().stay=false;
				GameObject.Find("petHorse").GetComponent<pethorse>().reigned=true;

			}
		}

		// Both dadmove flags are true here, unlike the single-character switches, which set one
		// true and one false.
		GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().dadmove = true;
		GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove = true;
		GameObject.Find ("MainCam").GetComponent<smoothfollow> ().target = GameObject.Find ("DadWalk3").transform;


		GameObject.Find("fatherSelected").GetComponent<Image>().enabled=false;
		GameObject.Find("bothSelected").GetComponent<Image>().enabled=true;
		GameObject.Find("boySelected").GetComponent<Image>().enabled=false;
		GameObject.Find("noneSelected").GetComponent<Image>().enabled=false;

		dadAudio.GetComponent<AudioSource>().Play();

		if(eggBoy)
		{
			GameObject.Find("eggboy").GetComponent<eggAnimate>().selectedPlayer=false;
		}


		float dist = Vector3.Distance(dadVar.transform.position, boyVar.transform.position);
		// This handler uses a smaller 7-unit threshold and no damping change: at 9 units apart the
		// father's framing is applied here, though fatherBtn would not apply it.
		if(dist>7)
		{

			GameObject.Find("MainCam").GetComponent<smoothfollow>().height = GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle;
		}

		// Input, listening and the Target object go to the father, as in fatherBtn.
		if(taptomove==false)
		{
			GameObject.Find("DadWalk3").GetComponent<AudioListener>().enabled=true;
			GameObject.Find("BoyWalk3").GetComponent<AudioListener>().enabled=false;

			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().enabled=true;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().enabled=false;

			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer=true;
			GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer=false;

			GameObject.Find("Target").transform.position=GameObject.Find("DadWalk3").transform.position;
			GameObject.Find("Target").transform.SetParent(GameObject.Find("DadWalk3").transform);
			GameObject.Find("Target").transform.localPosition.Set(0,0,0);

		}

		if(camLockDad==true)
		{
			GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale=new Vector3(1,1,1);
		}
		else
		{
			GameObject.Find("camLockBtn").GetComponent<RectTransform>().localScale=new Vector3(0,0,0);
		}

	}

	/// <summary>
	/// Toggles the overhead markers for the dog, father and boy, with a click sound when the audio
	/// preference is on.
	/// </summary>
	public void noneBtn()
	{
		// A missing "audio" key reads as 1, so the sound plays until the preference is set
		// otherwise.
		int soundActive = PlayerPrefs.GetInt("audio", 1);

		if(soundActive==1)
		{
			GameObject.Find("AudioObj").GetComponent<AudioSource>().clip = GameObject.Find("sfxObj").GetComponent<soundManager>().sfxMarkerAndMenu;
			GameObject.Find("AudioObj").GetComponent<AudioSource>().pitch=1.0f;
			GameObject.Find("AudioObj").GetComponent<AudioSource> ().Play ();
		}


		// Markers cannot be switched on while aiming the bow; in that case charMarkers stays false
		// and nothing appears.
		if(charMarkers==false)
		{
			if(bowedAim==false)
			{
				charMarkers=true;

				markerDog.SetActive(true);
				markerDad.SetActive(true);
				// While the boy is carried, his own marker stays hidden and a copy of it placed
				// above the father's marker stands in for it.
				if(carryingBoy==false)
				{
					markerBoy.SetActive(true);
				}
				else
				{
					if(!GameObject.Find("PiggyArrow"))
					{
						// The copy sits 0.2 units above the father's marker, is parented to the
						// father so it moves with him, and is named PiggyArrow so later Find calls
						// can locate it by name.
						Vector3 tempVector = new Vector3(0,.2f,0);
						GameObject PiggyArrow;
						PiggyArrow = Instantiate(markerBoy, markerDad.transform.position+tempVector, markerDad.transform.rotation) as GameObject;
						PiggyArrow.transform.SetParent(dadVar.transform);
						PiggyArrow.transform.localScale=markerDad.transform.localScale;

						PiggyArrow.name="PiggyArrow";
						PiggyArrow.SetActive(true);
					}
					else
					{
						GameObject.Find("PiggyArrow").SetActive(true);
					}

				}
			}



		}
		else
		{
			// Turning markers off also clears boyPointerOn without touching laserBoy, so the next
			// boyPointer press takes its switch-on path.
			charMarkers=false;

			markerDog.SetActive(false);
			markerDad.SetActive(false);
			markerBoy.SetActive(false);

			boyPointerOn=false;

			if(GameObject.Find("PiggyArrow"))
			{
				GameObject.Find("PiggyArrow").SetActive(false);
			}

		}
	}

	/// <summary>
	/// Toggles the boy pointer object. On switch-on it is placed high above the father and set to
	/// follow him; on switch-off its follow is cancelled through followTarget, and it is not
	/// deactivated here.
	/// </summary>
	public void boyPointer()
	{
		if(boyPointerOn==false)
		{
			boyPointerOn=true;

			laserBoy.SetActive(true);
			// The start point is 25 units along the father's up vector from his position, not
			// straight up in world space.
			laserBoy.transform.position = (dadVar.transform.position+(dadVar.transform.up*25f));

			laserBoy.GetComponent<followTarget>().followDad=true;
			laserBoy.GetComponent<followTarget>().followBoy=false;
			laserBoy.GetComponent<followTarget>().goUp=false;
		}
		else
		{
			boyPointerOn=false;

			// cancelFollow is left to decide how the pointer stops; boyPointerOn is already false,
			// so the next press restarts it.
			laserBoy.GetComponent<followTarget>().cancelFollow();
		}

	}


}
