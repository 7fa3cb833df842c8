/*
 * When DadWalk3, BoyWalk3 or boat enters while one of them overlaps this trigger, the easteregg
 * preference is set and MainCam's smoothfollow gets this trigger's height, distance and angle. The
 * first such entry also starts a chain of timed Invoke calls that show the credits and then load
 * MainMenu. With easterEgg set, it also unlocks a Steam achievement, hides the HUD canvas,
 * deactivates both walkers and moves DadWalk3 to this trigger. Each credit step schedules the next
 * by method name, so renaming one stops the chain there.
 */
using UnityEngine;

public class easterEggCam : MonoBehaviour {

public bool switchcamera;
public bool triggercamera;
public bool anglemore;
public bool forceCamFromTopDown;
public bool camlock;
public float cameraHeight;
public float cameraDist;
public float cameraAngle;
public float InitialcameraAngle;
public float InitialcameraHeight;
public float InitialcameraDist;
public float fogdensity;
public bool foglinear;
private GameObject boundy;
private GameObject boundy2;
private GameObject boundy3;
private GameObject boundy4;
public bool isON;
public bool easterEgg;
private GameObject SetupObj;
	// Use this for initialization
	void Start () {
	SetupObj = GameObject.Find("SetupObj");
	boundy = GameObject.Find("DadWalk3");
	boundy2 = GameObject.Find("BoyWalk3");
	boundy3 = this.gameObject;
	// A fogdensity of zero counts as unset and is filled from the scene's fog density, or with
	// foglinear from the linear fog end distance.
	if(fogdensity == 0){
		if(!foglinear){
			fogdensity  = RenderSettings.fogDensity;
		}else{
		 	fogdensity  = RenderSettings.fogEndDistance;
		}
	 }
		// Without a boat in the scene, boundy4 falls back to BoyWalk3, so the third overlap test
		// repeats the second.
		if(GameObject.Find("boat") != null){
		 	boundy4 = GameObject.Find("boat");
		}else{
			boundy4 = boundy2;
		}
			
	}

	void OnTriggerEnter (Collider col){
	if(boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds) || boundy2.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds) || boundy4.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds)){
			// The overlap test alone passes for any collider entering while an actor is inside;
			// the name test limits the response to the three actors.
			if((col.gameObject).name=="DadWalk3" || (col.gameObject).name=="BoyWalk3" || (col.gameObject).name=="boat"){

						PlayerPrefs.SetInt("easteregg", 1);
						// isON starts the credits only once per instance, while the camera values
						// below are reapplied on every qualifying entry.
						if(!isON){
						GameObject.Find("MainCam").GetComponent<smoothfollow>().DistanceDamping = 0.01f;
						Invoke("credits", 8f);
						isON = true;
						}
						if(easterEgg){
						Steamworks.SteamUserStats.SetAchievement("widower1");
						Steamworks.SteamUserStats.StoreStats();
						GameObject.Find("Canvas").GetComponent<Canvas>().enabled=false;
						GameObject.Find("Button").GetComponent<hudBtns>().petHorseBtn();
						GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
						GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
						GameObject.Find("petHorse").GetComponent<pethorse>().stay=true;
						
						
							// iTween moves DadWalk3 to this trigger's position over 4 seconds.
							iTween.MoveTo(boundy, gameObject.transform.position, 4f);
							GameObject.Find("petHorse").GetComponent<Animation>().CrossFade("Idle");
						}
						
						GameObject.Find("MainCam").GetComponent<smoothfollow>().height = cameraHeight;
						GameObject.Find("MainCam").GetComponent<smoothfollow>().distance =  cameraDist;
						GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = cameraAngle;
						

}
}
	}
	/// <summary>
	/// Timeline from the first entry: text at 8 s, fade out at 23, second text at 26, out at 31,
	/// third at 34, out at 39, final text with title bars and deathCanvas at 42, overlay fade at
	/// 47, MainMenu at 55.
	/// </summary>
	void credits (){
	GameObject.Find("Canvas (1)").GetComponent<Canvas>().enabled=true;
	// With ignoreTimeScale false, this ten-second fade follows Time.timeScale.
	GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(1,10f, false);
	if(GameObject.Find("whale")){
	GameObject.Find("whale").GetComponent<tweenQ>().enabled=true;
	}
	Invoke("credit1", 15f);
	}
	
	void credit1 (){
	GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0,2, false);
	Invoke("credit2", 3f);
	}

	void credit2 (){
	GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("credit1");
	GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(1,2, false);
	Invoke("credit3", 5f);
	}

	void credit3 (){
	GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0,2, false);
	Invoke("credit4", 3f);
	}

	void credit4 (){
	GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("credit2");
	GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(1,2, false);
	Invoke("credit5", 5f);
	}

	void credit5 (){
	GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(0,2, false);
	Invoke("credit6", 3f);
	}

	void credit6 (){
	GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().text = LocalizationText.GetText("credit3");
	GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().CrossFadeAlpha(1,2, false);
	GameObject.Find("titleBar1End").GetComponent<titlebarWidth>().enabled=true;
	GameObject.Find("titleBar2End").GetComponent<titlebarWidth>().enabled=true;
	// deathCanvas is activated through qualitySetup's reference because GameObject.Find skips
	// inactive objects, and credit7 then relies on finding it by name.
	SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
	Invoke("credit7", 5f);
	}
	
	void credit7 (){
	GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled=true;
	
	GameObject.Find("deathOverlay").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1,7, false);
	Invoke("credit8", 8f);
	}

	void credit8 (){
	// Loading MainMenu replaces this scene and ends the chain.
	Application.LoadLevel("MainMenu");
	}
	}
