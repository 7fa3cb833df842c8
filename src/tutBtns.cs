/// <summary>
/// Drives a tutorial of on-screen prompts through five flags. Pressing piggyback sets done1 once
/// hudBtns reports carrying or walking to dad. Switch, which requires done1, sets done5. dogon
/// shows the dog prompt once (done2, done4), and using the dog menu after that sets done3. Update
/// polls the input actions taken from the hudBtns component on "Button", and the public methods
/// give other callers the same transitions. The "gamepad" pref chooses the prompt variant: 0 uses
/// the image named like "tutDog", any other value uses the text named like "tutDogText (1)".
/// Completing switch or dog enables tweenQ on a wall and plays its audio.
/// </summary>
public class tutBtns : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject movingButton;
	/// <summary>
	/// Set to true when the "gamepad" pref is 0. The methods below read the pref directly instead
	/// of this field.
	/// </summary>
	public bool gamePad;
	public bool done1;
	public bool done2;
	public bool done3;
	public bool done4;
	public bool done5;
	/// <summary>
	/// Assigned in Start from hudBtns. Update reads it every frame, which relies on Start having
	/// run first.
	/// </summary>
	public MyCharacterActions characterActions;
	public tutBtns() {
	}
	void  Start (){
		if(UnityEngine.PlayerPrefs.GetInt("gamepad",0)==0){
			gamePad = true;
		} else {
			gamePad = false;
		}
		this.characterActions = ((UnityEngine.GameObject) UnityEngine.GameObject.Find("Button")).GetComponent<hudBtns>().characterActions;
	}
	
	void  Update (){
		// IsInvoking stops a held button from queuing another call on every frame. If hudBtns is
		// not carrying or walking when the call fires, done1 stays false and a later press tries
		// again.
		if(this.characterActions.PiggyBack.IsPressed && !this.done1 && !base.IsInvoking("piggyTouchedWait")){
			base.Invoke("piggyTouchedWait",1f);
		}
		// Requiring done1 keeps the switch step locked until the piggyback step is complete. The
		// string must match the method name exactly, including its spelling.
		if(this.characterActions.Switch.IsPressed && !this.done5 && this.done1 && !base.IsInvoking("SwicthTouchedWait")){
			base.Invoke("SwicthTouchedWait",1f);
		}
		// Unlike the other two steps, this branch acts immediately with no delay. done3 makes it
		// run only once, and done2 (set by dogon) must be true first.
		if((this.characterActions.dogMenu.IsPressed || this.characterActions.PetHorse.IsPressed) && !this.done3 && this.done2){
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogText").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,0.2f,false);
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogImage").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,0.2f,false);
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogImage2").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,0.2f,false);
			if(UnityEngine.PlayerPrefs.GetInt("gamepad",0)==0){
				((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDog").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,0.2f,false);
			} else {
				 ((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogText (1)").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,0.2f,false);
			}
			this.done3 = true;
			((UnityEngine.Behaviour) UnityEngine.GameObject.Find("lastWall").GetComponent<tweenQ>()).enabled = true;
			((UnityEngine.AudioSource) UnityEngine.GameObject.Find("lastWall").GetComponent<UnityEngine.AudioSource>()).PlayDelayed(0f);
		}	
	}
	
	public void  dogon (){
		if(!done2 && UnityEngine.GameObject.Find("Button").GetComponent<hudBtns>().bowed){
			if(UnityEngine.PlayerPrefs.GetInt("gamepad",0)==0){
				((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutArrow").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
			} else{
				((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutArrowText (1)").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
			}
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutArrowText").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutArrowImage").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutArrowImage2").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutArrowText (1)").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,0.1f,false);
			this.done2 = true;
		}
		// done2 is set whether or not bowed was true, so a later dogon call never fades the arrow
		// prompts.
		this.done2 = true;
		// done4 limits the dog prompt setup and the alpha reset below to the first dogon call.
		if(!this.done4){
			((UnityEngine.Behaviour) UnityEngine.GameObject.Find("dogBtn").GetComponent<UnityEngine.UI.Image>()).enabled = true;
			if(UnityEngine.PlayerPrefs.GetInt("gamepad",0)==0){
				((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDog").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(1f,2f,false);
			} else{
				((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogText (1)").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(1f,2f,false);
				 // The gamepad text starts as the localized "dogtxtKey" entry and is replaced by
				 // the stored "dog-Bindings" string when that key exists.
				 UnityEngine.GameObject.Find("tutDogText (1)").GetComponent<UnityEngine.UI.Text>().text= LocalizationText.GetText("dogtxtKey");
				if(UnityEngine.PlayerPrefs.HasKey("dog-Bindings")){
					UnityEngine.GameObject.Find("tutDogText (1)").GetComponent<UnityEngine.UI.Text>().text= UnityEngine.PlayerPrefs.GetString("dog-Bindings");
				}
			}
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogText").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(1f,2f,false);
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogImage").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(1f,2f,false);
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogImage2").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(1f,2f,false);
			// The following lines set the arrow and piggyback prompt renderers straight to zero
			// alpha instead of fading them.
			this.done4 = true;
			((UnityEngine.CanvasRenderer) UnityEngine.GameObject.Find("tutArrow").GetComponent<UnityEngine.CanvasRenderer>()).SetAlpha(0f);
			((UnityEngine.CanvasRenderer) UnityEngine.GameObject.Find("tutArrowText").GetComponent<UnityEngine.CanvasRenderer>()).SetAlpha(0f);
			((UnityEngine.CanvasRenderer) UnityEngine.GameObject.Find("tutArrowImage").GetComponent<UnityEngine.CanvasRenderer>()).SetAlpha(0f);
			((UnityEngine.CanvasRenderer) UnityEngine.GameObject.Find("tutArrowImage2").GetComponent<UnityEngine.CanvasRenderer>()).SetAlpha(0f);
			((UnityEngine.CanvasRenderer) UnityEngine.GameObject.Find("tutArrowText (1)").GetComponent<UnityEngine.CanvasRenderer>()).SetAlpha(0f);
			((UnityEngine.CanvasRenderer) UnityEngine.GameObject.Find("tutPiggy").GetComponent<UnityEngine.CanvasRenderer>()).SetAlpha(0f);
			((UnityEngine.CanvasRenderer) UnityEngine.GameObject.Find("tutPiggyText").GetComponent<UnityEngine.CanvasRenderer>()).SetAlpha(0f);
			((UnityEngine.CanvasRenderer) UnityEngine.GameObject.Find("tutPiggyImage").GetComponent<UnityEngine.CanvasRenderer>()).SetAlpha(0f);
			((UnityEngine.CanvasRenderer) UnityEngine.GameObject.Find("tutPiggyImage2").GetComponent<UnityEngine.CanvasRenderer>()).SetAlpha(0f);
			((UnityEngine.CanvasRenderer) UnityEngine.GameObject.Find("tutPiggyText (1)").GetComponent<UnityEngine.CanvasRenderer>()).SetAlpha(0f);
		}
	}
	
	/// <summary>
	/// Gives the same delayed check as the piggyback press in Update, but without the IsInvoking
	/// guard.
	/// </summary>
	public void  piggyTouched (){
		if(!this.done1){
			base.Invoke("piggyTouchedWait",1f);
		}		
	}
		
	public void  arrowTouched (){
	}
	
	/// <summary>
	/// Needs hudBtns.dogMenu rather than done2 and fades over 2 seconds, where Update's path fades
	/// over 0.2 seconds. Either path sets done3, so the wall tween and sound start once.
	/// </summary>
	public void  dogTouched (){
		if(!this.done3 && UnityEngine.GameObject.Find("Button").GetComponent<hudBtns>().dogMenu){
			if(UnityEngine.PlayerPrefs.GetInt("gamepad",0)==0){
				((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDog").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
			} else {
				((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogText (1)").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
			}
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogText").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogImage").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutDogImage2").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
			this.done3 = true;
			((UnityEngine.Behaviour) UnityEngine.GameObject.Find("lastWall").GetComponent<tweenQ>()).enabled = true;
			((UnityEngine.AudioSource) UnityEngine.GameObject.Find("lastWall").GetComponent<UnityEngine.AudioSource>()).PlayDelayed(0f);
		}
	}
	
	/// <summary>
	/// Called 3 seconds after the button tween starts, matching its duration. It points the camera
	/// back at DadWalk3 and enables fadeAudio on the moving button.
	/// </summary>
	void  returncam (){
		UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().target=((UnityEngine.GameObject) UnityEngine.GameObject.Find("DadWalk3")).transform;
		((UnityEngine.Behaviour) this.movingButton.GetComponent<fadeAudio>()).enabled = true;
	}
	
	void  piggyTouchedWait (){
		if(UnityEngine.GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy || UnityEngine.GameObject.Find("Button").GetComponent<hudBtns>().walkToDad){
			// Setting readyTrigger on introTrigger (3) happens only here, once the carry or walk
			// condition holds.
			UnityEngine.GameObject.Find("introTrigger (3)").GetComponent<introTrigger3>().readyTrigger = true;
			if(UnityEngine.PlayerPrefs.GetInt("gamepad",0)==0){
				((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutPiggy").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
			} else {
				 ((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutPiggyText (1)").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
			}
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutPiggyText").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutPiggyImage").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutPiggyImage2").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
			// This uses Unity's implicit bool test, so a missing or destroyed movingButton skips
			// the tween and camera move while done1 is still set.
			if(this.movingButton){
				this.movingButton.GetComponent<UnityEngine.AudioSource>().PlayDelayed(0f);
		 		// The tween lifts the button 3 units over 3 seconds while the camera follows it,
		 		// and returncam restores the camera target when the tween ends.
		 		iTween.MoveAdd(this.movingButton,iTween.Hash("y",3, "time",3, "easeType","easeinoutcubic", "loopType","none"));
		 		UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().target=this.movingButton.transform;
				base.Invoke("returncam",3f);
			}
			this.done1 = true;
		}
	}
	
	/// <summary>
	/// This method checks no state of its own; Update's done1 and done5 guards decide when it runs.
	/// </summary>
	void  SwicthTouchedWait (){
		if(UnityEngine.PlayerPrefs.GetInt("gamepad",0)==0){
				((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutSwitch").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
		} else{
			((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutSwitchText (1)").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
		}
		((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutSwitchText").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
		((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutSwitchImage").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
		((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("tutSwitchImage2").GetComponent<UnityEngine.UI.Image>()).CrossFadeAlpha(0f,2f,false);
		((UnityEngine.Behaviour) UnityEngine.GameObject.Find("switchWall").GetComponent<tweenQ>()).enabled = true;
		((UnityEngine.AudioSource) UnityEngine.GameObject.Find("switchWall").GetComponent<UnityEngine.AudioSource>()).PlayDelayed(0f);
		this.done5 = true;
	}
}
