/*
 * Runs a set of HUD actions on the shared hudBtns state: mounting, dismounting and calling the pet
 * horse, rebinding and saving InControl input bindings, stepping the main camera around in
 * 45-degree turns, fading the fog start distance, sliding a UI holder, and ending piggyback. The
 * horse code keys everything on the horsing and petHorsing flags, so one button press mounts and
 * the next dismounts. Input setup reads the "gamepad" PlayerPrefs key in two places.
 * switchListenOptions picks which devices rebinding listens to. swapCharcterActions picks which
 * saved binding string to load, or adds defaults when none is saved.
 */
using UnityEngine;
using UnityEngine.Rendering.PostProcessing;
using DG.Tweening;
using UnityEngine.UI;
using TMPro;
using InControl;
using Steamworks;

using UnityStandardAssets.ImageEffects;
using AmplifyColor;

public partial class hudBtns : MonoBehaviour {

	/// <summary>
	/// Acts as a toggle. With both flags false it either mounts the dad (within 2 units of
	/// "petHorse") or calls the horse toward him (any farther). With either flag set it dismounts.
	/// </summary>
	public void petHorseBtn (){

		if(horsing == false && petHorsing == false){

			// Mounting and calling only happen while dadmove on "DadWalk3" is true; otherwise a
			// press with the flags clear does nothing.
			if(GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove == true){
			
				GameObject cutscenecol =  GameObject.Find("closeToDad");
				// The "closeToDad" collider is switched on here and this method never switches it
				// off.
				cutscenecol.GetComponent<Collider>().enabled = true;
				float distHorsePet = Vector3.Distance(dadVar.transform.position,GameObject.Find("petHorse").transform.position);
				if(distHorsePet < 2){
					bool ladder = dadVar.GetComponent<ThidPersonExampleController>().ladder;
					bool pushing = dadVar.GetComponent<ThidPersonExampleController>().pushing;
					if(ladder == false && pushing == false){
					// The two halves differ only in piggyback, so this passes whenever carrying is
					// false.
					if(carrying == false && piggyback == true || carrying == false && piggyback == false){
					// Setting both flags here sends the next press down the dismount branch at the
					// bottom.
					horsing = true;
					petHorsing = true;
					

					// Both characters are deselected and the dad's controller and motor are
					// disabled, so from here the dad moves only through the parenting below.
					dadVar.GetComponent<ThidPersonExampleController>().stopFallingFunc();
					dadVar.GetComponent<ThidPersonExampleController>().selectedPlayer = false;
					boyVar.GetComponent<ThidPersonExampleController>().selectedPlayer = false;
					dadVar. GetComponent<CharacterController>().enabled = false;
					dadVar.GetComponent<CharacterMotor>().enabled = false;
					
					// Snaps the dad to the "horsePetPlaceDad" anchor's pose, then parents him to
					// it so he rides with the horse.
					dadVar.transform.position = GameObject.Find("horsePetPlaceDad").transform.position;
					dadVar.transform.rotation = GameObject.Find("horsePetPlaceDad").transform.rotation;
					dadVar.transform.parent = GameObject.Find("horsePetPlaceDad").transform;

					dadVar.GetComponent<ThidPersonExampleController>().hitchHorse = false;
					dadVar.GetComponent<ThidPersonExampleController>().falling = false;
					dadVar.GetComponent<Animation>().Stop();
					
					dadVar.GetComponent<Animation>().Play("awake");

					// Marks the horse reined and clears its stay, stayAwhile and followDAd flags,
					// so none of its own following states stay active while it is ridden.
					GameObject.Find("petHorse").GetComponent<pethorse>().reigned = true;
					GameObject.Find("petHorse").GetComponent<pethorse>().stay = false;
					GameObject.Find("petHorse").GetComponent<pethorse>().stayAwhile = false;
					GameObject.Find("petHorse").GetComponent<pethorse>().followDAd = false;

					// horseHasGravity false makes the ridden horse kinematic with no gravity; true
					// keeps it a dynamic body with gravity.
					if(horseHasGravity == false){
					GameObject.Find("petHorse").GetComponent<Rigidbody>().useGravity = false;	
					GameObject.Find("petHorse").GetComponent<Rigidbody>().isKinematic = true;
					}
					else{
					GameObject.Find("petHorse").GetComponent<Rigidbody>().useGravity = true;
					GameObject.Find("petHorse").GetComponent<Rigidbody>().isKinematic = false;	
					}
					

					// The horse's own CharacterMotor is enabled only while mounted; the dismount
					// branch disables it again.
					GameObject.Find("petHorse").GetComponent<CharacterMotor>().enabled = true;
					GameObject.Find("petHorse").GetComponent<AudioSource>().Play();
					
					// Keeps only the yaw, so a horse left tilted is set upright. For example,
					// angles (10, 90, 5) become (0, 90, 0).
					GameObject.Find("petHorse").transform.eulerAngles = new Vector3(0,GameObject.Find("petHorse").transform.eulerAngles.y,0);
					}
					}
					else {
						 // Reached when the dad is on a ladder or pushing. Only pushing is undone
						 // here: the push button is scaled to zero, its popup fades out over one
						 // second, the pushed object is detached and both pushing flags are
						 // cleared. A ladder alone leaves everything as it was.
						 if(pushing == true){
							GameObject.Find("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0,0,0);
							GameObject.Find("poupPush").GetComponent<Image>().CrossFadeAlpha(0.0f, 1.0f, false);
							dadVar.GetComponent<ThidPersonExampleController>().pushing = false;
							pushThisObj.transform.parent = null;
							this.pushing = false;
					}

					}
				}
				else{
					// The dad is 2 or more units away, so the horse is called to follow him
					// instead.
					GameObject petHorse = GameObject.Find("petHorse");
					float distHorseDad = Vector3.Distance(dadVar.transform.position,petHorse.transform.position);
					// Only a horse more than 40 units away and not currently rendered is moved. It
					// is raised 5 units and then moved to the midpoint with the dad. Example:
					// horse at (0,0,0) and dad at (100,0,0) gives (0,5,0), then (50,2.5,0).
					if(distHorseDad > 40){
						if(!petHorse.transform.GetChild(0).GetComponent<SkinnedMeshRenderer>().isVisible){
						petHorse.transform.position = petHorse.transform.position + Vector3.up*5;
						petHorse.transform.position = ( petHorse.transform.position + dadVar.transform.position)/2;
						}
					}
					dadVar.GetComponent<CharacterMotor>().enabled = true;
					horsing = false;
					petHorsing = false;
					
					petHorse.GetComponent<pethorse>().stay = false;
					petHorse.GetComponent<pethorse>().followDAd = true;
					
					
					// The call sound only starts if it is not already playing, so repeated presses
					// do not restart it.
					if(!GameObject.Find("petHorseBtn").GetComponent<AudioSource>().isPlaying){
						GameObject.Find("petHorseBtn").GetComponent<AudioSource>().Play();
					}
					
					petHorse.GetComponent<pethorse>().stayAwhile = true;
					// Each call press queues another dadUnreachable call on the horse, run by name
					// 15 seconds later.
					petHorse.GetComponent<pethorse>().Invoke("dadUnreachable", 15.0f);
				}

			}

		
			}
		
		else{

			// Dismount branch. It runs when either flag is set. It clears both flags, reselects
			// only the dad and gives him back his controller and motor.
			dadVar.GetComponent<CharacterMotor>().enabled = true;
			
			horsing = false;
			petHorsing = false;

			dadVar.GetComponent<ThidPersonExampleController>().selectedPlayer = true;
			
			dadVar.GetComponent<ThidPersonExampleController>().hitchHorse = false;
			GameObject.Find("petHorse").GetComponent<pethorse>().reigned = false;

				
			dadVar.GetComponent<CharacterController>().enabled = true;
			dadVar.GetComponent<CharacterMotor>().enabled = true;

			// The dad is dropped one world unit to the right of the seat anchor and unparented, so
			// he stops following the horse.
			dadVar.transform.position = GameObject.Find("horsePetPlaceDad").transform.position  +Vector3.right;
			dadVar.transform.parent = null;
			GameObject.Find("petHorse").GetComponent<Animation>().CrossFade("Walk");

		
			
			GameObject.Find("petHorse").GetComponent<CharacterMotor>().enabled = false;
			// Both branches end the same way: the dismounted horse is always non-kinematic with
			// gravity on, whatever horseHasGravity holds.
			if(horseHasGravity == false){
			GameObject.Find("petHorse").GetComponent<Rigidbody>().isKinematic = false;	
			GameObject.Find("petHorse").GetComponent<Rigidbody>().useGravity = true;
			
			}
			else{
			GameObject.Find("petHorse").GetComponent<Rigidbody>().useGravity = true;
			GameObject.Find("petHorse").GetComponent<Rigidbody>().isKinematic = false;	
			}
			// The horse's unReign runs by name half a second after the dismount.
			GameObject.Find("petHorse").GetComponent<pethorse>().Invoke("unReign", 0.5f);
			}
				
		
	}

	void fanCrateOff (){
		// Turns off new emission on the fan crate's ellipsoid emitter.
		fanCrate.GetComponent<EllipsoidParticleEmitter>().emit = false;
	}

	void fanCrateOff2 (){
		// Lets the dad push objects again through CharacterPush.
		dadVar.GetComponent<CharacterPush>().canPush = true;
	
	}

	void stopMotionDaad(){
		// Each component is checked for null first, so a dad missing either one skips that step.
		if(dadVar.gameObject.GetComponent<CharacterMotor>() != null){
			dadVar.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
		}
		if(dadVar.gameObject.GetComponent<CharacterController>() != null){
			dadVar.GetComponent<CharacterController>().velocity.Set(0,0,0);
		}
		
	}

	/// <summary>
	/// Starts InControl listening for a new binding on acts, then installs the handlers on
	/// characterActions.ListenOptions. Those options are shared by every action in the set, so each
	/// call replaces the handlers from the last one.
	/// </summary>
	public void rebinding(PlayerAction acts){
		acts.ListenForBinding();
		
			
		characterActions.ListenOptions.OnBindingFound = (action, binding) => {
			// Escape cancels the capture: listening stops and returning false rejects the key, so
			// Escape cannot be bound this way.
			if (binding == new KeyBindingSource( Key.Escape ))
			{
				Debug.Log("pooop");
				action.StopListeningForBinding();
				return false;
			}
			// Returning true accepts the binding. Its name is shown in the Text component on this
			// button's GameObject, and OnBindingAdded writes the same name again once the binding
			// is added.
			gameObject.GetComponent<Text>().text = binding.Name;
			Debug.Log(action.Name);
			Debug.Log(binding.Name);
			return true;
		};

		characterActions.ListenOptions.OnBindingAdded = (action, binding) => {
			this.gameObject. GetComponent<Text>().text = binding.Name;
		};
	}

	/// <summary>
	/// Save serializes every binding in characterActions to a string. It is stored under
	/// "Bindings", the key swapCharcterActions loads when "gamepad" is 1.
	/// </summary>
	public void saveBind(){
		 
		 characterActions.Save();
		 string savedBindings = characterActions.Save();
     	 PlayerPrefs.SetString( "Bindings", savedBindings );
	}

	public void gotPetHorse(){
		hasPetHorse = true;
	}
	
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a missing key, so with no "gamepad" setting the
	/// controller-only branch is chosen.
	/// </summary>
	public void switchListenOptions	(){
		
		if(PlayerPrefs.GetInt("gamepad") == 0){
		gamePad = true;
		characterActions.ListenOptions.IncludeControllers = true;
        characterActions.ListenOptions.IncludeMouseButtons = false;
        characterActions.ListenOptions.IncludeMouseScrollWheel = false;
        // With these two options, binding a control that another action already uses removes it
        // there, and each action keeps at most one binding per source type.
        characterActions.ListenOptions.UnsetDuplicateBindingsOnSet = true;
        characterActions.ListenOptions.MaxAllowedBindingsPerType = 1;
		characterActions.ListenOptions.IncludeKeys = false;
		}
		else{
		// Keyboard mode listens to keys only, with no controllers or mouse input.
		characterActions.ListenOptions.IncludeControllers = false;
        characterActions.ListenOptions.IncludeMouseButtons = false;
        characterActions.ListenOptions.IncludeMouseScrollWheel = false;
		characterActions.ListenOptions.IncludeKeys = true;
        

        // Lets a modifier such as Shift, Control or Alt be bound alone as an ordinary key.
        characterActions.ListenOptions.IncludeModifiersAsFirstClassKeys = true;
		mouse = true;
		gamePad = false;
		
		}

	}

	public void swapCharcterActions(){
		// Keyboard mode (gamepad 1) loads "Bindings" and controller mode (gamepad 0) loads
		// "Bindings-cont". If the matching key is missing, the defaults below are added instead. A
		// missing "gamepad" key reads as 0.
		if(PlayerPrefs.HasKey("Bindings") && PlayerPrefs.GetInt("gamepad") == 1){
		string savedBindings = PlayerPrefs.GetString("Bindings");
        characterActions.Load( savedBindings );
		Debug.Log("bnd");
		
		}
		else if (PlayerPrefs.HasKey("Bindings-cont") && PlayerPrefs.GetInt("gamepad") == 0){
		  string savedBindings = PlayerPrefs.GetString("Bindings-cont");
          characterActions.Load( savedBindings );  
		Debug.Log("bnd-cont");
		}
		else{
		// Most actions get one controller default and one key default. LeftBumper is shared by
		// RunWalk and AimLocked, and Command by Pause and ShowHud. Zoom's stick button is added
		// with AddBinding rather than as a default. camLeft and camRight get keys only.
		characterActions.Switch.AddDefaultBinding(InputControlType.Action3);
        characterActions.Switch.AddDefaultBinding( Key.Key2);

        characterActions.PiggyBack.AddDefaultBinding(InputControlType.Action4);
        characterActions.PiggyBack.AddDefaultBinding( Key.Q );

		characterActions.dogMenu.AddDefaultBinding(InputControlType.DPadLeft);
        characterActions.dogMenu.AddDefaultBinding( Key.Z );

		  characterActions.Bow.AddDefaultBinding(InputControlType.Action2);
        characterActions.Bow.AddDefaultBinding( Key.Alt );

		characterActions.Markers.AddDefaultBinding( InputControlType.DPadUp );
        characterActions.Markers.AddDefaultBinding( Key.X );

    characterActions.SloMo.AddDefaultBinding( InputControlType.LeftStickButton );
        characterActions.SloMo.AddDefaultBinding( Key.Control );

	    characterActions.ActionBtn.AddDefaultBinding( InputControlType.Action1 );
        characterActions.ActionBtn.AddDefaultBinding( Key.E );

		characterActions.PetHorse.AddDefaultBinding ( InputControlType.DPadRight );
        characterActions.PetHorse.AddDefaultBinding( Key.F );

		characterActions.RunWalk.AddDefaultBinding( InputControlType.LeftBumper );
        characterActions.RunWalk.AddDefaultBinding( Key.CapsLock );

		characterActions.AimLocked.AddDefaultBinding( InputControlType.LeftBumper );
        characterActions.AimLocked.AddDefaultBinding( Key.R );

		characterActions.FireAttack.AddDefaultBinding( InputControlType.RightBumper );
        characterActions.FireAttack.AddDefaultBinding( Key.Space );

		 characterActions.Zoom.AddBinding(new DeviceBindingSource(InputControlType.RightStickButton));
        characterActions.Zoom.AddDefaultBinding( Key.Shift );

		characterActions.LookDown.AddDefaultBinding( InputControlType.DPadDown );
        characterActions.LookDown.AddDefaultBinding( Key.C );

		characterActions.Pause.AddDefaultBinding( InputControlType.Command );
        characterActions.Pause.AddDefaultBinding( Key.Escape );

		characterActions.ShowHud.AddDefaultBinding( InputControlType.Command );
        characterActions.ShowHud.AddDefaultBinding( Key.Key4 );

        characterActions.camLeft.AddDefaultBinding( Key.V );

        characterActions.camRight.AddDefaultBinding( Key.B );
		
		}
	}



	void redampOnSwitch (){

			// Sets the smoothfollow height and distance damping to 1.
			GameObject.Find("MainCam").GetComponent<smoothfollow>().heightDamping = 1;
			GameObject.Find("MainCam").GetComponent<smoothfollow>().DistanceDamping = 1;
		
	}


	void setDOF(){
		
	}

	void fadeVign(){
		// Each call adds 0.1 to vigAmount and applies it as the fog start distance. Once it
		// reaches fogdensity, both pending fade Invokes are cancelled. Example: from 0 with
		// fogdensity 0.3, the third call stops it (allowing for float rounding in 0.1 steps).
		vigAmount = vigAmount + 0.1f;
		RenderSettings.fogStartDistance = vigAmount;
    	if(vigAmount >= fogdensity){
			CancelInvoke("fadeVign");
			CancelInvoke("fadeBackVign");
		}
	}

	void fadeBackVign (){
		// Steps the fog start down by 0.1. This fade stops at twice fogdensity rather than at
		// fogdensity. With fogdensity 1, fading up ends at 1 or above and fading back ends at 2 or
		// below.
		vigAmount = vigAmount - 0.1f;
		RenderSettings.fogStartDistance = vigAmount;
    	if(vigAmount <= fogdensity*2){
			CancelInvoke("fadeBackVign");
			CancelInvoke("fadeVign");
		}
	}

	
	void slidingUI (){
		// iTween interpolates a Vector3 from the holder's current anchored position to (111,20,0)
		// over 0.3 seconds. It sends each value to MoveGuiElement on this GameObject.
		iTween.ValueTo(GameObject.Find("dogHolder").gameObject, iTween.Hash("from", GameObject.Find("dogHolder").GetComponent<RectTransform>().anchoredPosition3D, "to",  new Vector3(111,20,0), "time", 0.3f, "onupdatetarget", gameObject, "onupdate", "MoveGuiElement"));
	
	}

	public void MoveGuiElement(Vector3 position)
    {
        // Called by iTween with each interpolated value; it writes that value to "dogHolder" as
        // its anchored position.
        GameObject.Find("dogHolder").GetComponent<RectTransform>().anchoredPosition3D = position;
       
    }

	void camRight(){

		// Nothing turns while camLockDad is true. Every branch sets both the smoothfollow target
		// and the camera's yaw at once. A targetRotation below 0 or above 360 matches no branch
		// and is left unchanged.
		if(camLockDad ==false){
		// Each press moves targetRotation down to the next lower multiple of 45, so 90 becomes 45
		// and 100 becomes 90. The range 0–45 goes to 360 rather than 0, so the next press falls in
		// the 315–360 range and gives 315. Exactly 0 turns as 360 does.
		if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation > 0 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation <= 45 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 360;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 360, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation > 45 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation <= 90 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 45;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 45, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation > 90 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation <= 135 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 90;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 90, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation > 135 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation <= 180 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 135;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 135, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation > 180 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation <= 225 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 180;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 180, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation > 225 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation <= 270 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 225;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 225, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation > 270 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation <= 315 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 270;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 270, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if((GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation > 315 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation <= 360) || GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation == 0 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 315;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 315, GameObject.Find("MainCam").transform.rotation.z));
		}}
	}
	void camLeft(){

		// Nothing turns while camLockDad is true. As in camRight, a targetRotation below 0 or
		// above 360 matches no branch and the camera stays put.
		if(camLockDad ==false){
		// Each press moves targetRotation up to the next multiple of 45, so 100 becomes 135. The
		// range 315–360 wraps to 0, and exactly 360 turns as 0 does.
		if((GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation >=0 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation < 45) || GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation == 360 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 45;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 45, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation >= 45 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation < 90 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 90;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 90, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation >= 90 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation < 135 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 135;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 135, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation >= 135 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation < 180 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 180;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 180, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation >= 180 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation < 225 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 225;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 225, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation >= 225 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation < 270 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 270;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 270, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation >= 270 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation < 315 ){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 315;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 315, GameObject.Find("MainCam").transform.rotation.z));
		}
		else if(GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation >= 315 && GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation < 360 ){
			// 315 up to just below 360 wraps to 0 rather than 360, so the next press lands in the
			// first branch and gives 45.
			GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = 0;
			GameObject.Find("MainCam").transform.rotation = Quaternion.Euler(new Vector3(GameObject.Find("MainCam").transform.rotation.x, 0, GameObject.Find("MainCam").transform.rotation.z));
		}
		}
	}




	/// <summary>
	/// Ends piggyback and carrying on both characters. It hands the boy back to
	/// ThidPersonExampleController, unselected and with his CharacterController off.
	/// </summary>
	public void savior(){
		
		GameObject cutscenecol =  GameObject.Find("closeToDad");
		cutscenecol.GetComponent<Collider>().enabled = true;
		
		piggyback = false;
		carryingBoy = false;
		dadVar.GetComponent<ThidPersonExampleController>().piggy = false;
		boyVar.GetComponent<ThidPersonExampleController>().piggy = false;
		// This Action1 is overwritten below. buildPath or bowed shows Action2, and any other state
		// shows Action1.
		GameObject.Find("Button 6").GetComponent<Image>().sprite  = Action1;
		GameObject.Find("BoyWalk3").GetComponent<CharacterController>().enabled = false;
		GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().enabled = true;
		GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer = false;
		if(buildPath){
			GameObject.Find("Button 6").GetComponent<Image>().sprite  = Action2;
		}else if(bowed){
			GameObject.Find("Button 6").GetComponent<Image>().sprite  = Action2;
		}
		else{
			GameObject.Find("Button 6").GetComponent<Image>().sprite  = Action1;
		}
		// The "closeToDad" collider is switched on at the start and off here in the same call, so
		// it ends disabled.
		cutscenecol.GetComponent<Collider>().enabled = false;
		

	}


	private void OnEnable() {
	// The Steam overlay callback is only registered when SteamManager is initialized. The Callback
	// is kept in m_GameOverlayActivated so it stays registered.
	if (SteamManager.Initialized) {
		m_GameOverlayActivated = Callback<GameOverlayActivated_t>.Create(OnGameOverlayActivated);
	}
}
	
}
