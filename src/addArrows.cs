/*
 * Runs a one-time level 8 pickup. When DadWalk3 enters, it saves the pickup to PlayerPrefs and
 * FileBasedPrefs, adds one to attack2Total on hudBtns, and fades an image in and out. It then
 * pulls DadWalk3 to the trigger before sendObj moves it to respawnAreaObject. Start hides the
 * trigger if the saved flag is already set.
 */
using UnityEngine;
using System.Collections.Generic; // Now you can use List<>
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.AI;
using ProBuilder2.Common;
public class addArrows : MonoBehaviour {
	GameObject boundy;
	GameObject boundy2;
	GameObject boundy3;
	public int levelNumber;
	public GameObject imagePopUp;
	public GameObject disableObj;
	public GameObject enableObj;
	public GameObject tokenObj;
	public GameObject respawnAreaObject;
	public AudioSource secondarysfx;
	bool dadin;
	bool hasTriggered;
	
	
	
	void Start () {
		
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = gameObject;

		int addA8 = PlayerPrefs.GetInt ("arrow8", 0);


		if (addA8 == 1) {
			boundy3.SetActive (false);
		}
		
		
		// The popup starts fully transparent so the later CrossFadeAlpha can fade it in.
		imagePopUp.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
		
		
	}
	void OnTriggerEnter(Collider col)
	{

		// hasTriggered is set only in sendObj, four seconds after the first entry.
		if(hasTriggered==false && col.gameObject==boundy) {

			// Volume comes from the saved slider value, or 1 if none was saved.
			float getSFX = PlayerPrefs.GetFloat ("sfxSlider", 1f);
			GetComponent<AudioSource>().volume=getSFX;
			GetComponent<AudioSource>().Play ();



			// For any other levelNumber only the sound plays.
			if(levelNumber==8) {
				dadin=true;




				PlayerPrefs.SetInt ("arrow8", 1);

				FileBasedPrefs.SetInt ("arrow8", 1);

				GameObject.Find("Button").GetComponent<hudBtns> ().attack2Total=GameObject.Find("Button").GetComponent<hudBtns> ().attack2Total + 1;
				imagePopUp.GetComponent<Image>().CrossFadeAlpha(1.0f,4.0F,false);
				Invoke("fadeout", 5f);
				
				
				// The motor is switched off so iTween alone moves DadWalk3 to this trigger over 3
				// seconds; sendObj at 4 seconds runs after that move ends.
				col.GetComponent<CharacterMotor>().enabled=false;
				iTween.MoveTo (col.gameObject, gameObject.transform.position, 3.0f);
				
				
				
				
				Invoke("sendObj", 4f);

				if(tokenObj) {
					tokenObj.SetActive(false);
				}
			
			
			}
			
			
		}
	}
	void fadeout() {
		imagePopUp.GetComponent<Image>().CrossFadeAlpha(0.0f,3.0F,false);
	}
	void sendObj () {
		
		boundy.transform.position=respawnAreaObject.transform.position;
		boundy.GetComponent<CharacterMotor> ().enabled = true;
		if(respawnAreaObject.GetComponent<transport>()) {
			respawnAreaObject.GetComponent<transport>().pauseTransport();
		}
		hasTriggered=true;
		boundy.GetComponent<ignorecollison>().transporting=true;
		if(secondarysfx) {
			float getSFX = PlayerPrefs.GetFloat ("sfxSlider", 1f);
			secondarysfx.volume=getSFX;
			secondarysfx.Play();
		}
		
		bool carryingBoy=GameObject.Find("Button").GetComponent<hudBtns> ().carryingBoy;
		
		
		// BoyWalk3 is deactivated here and reactivated 0.1 seconds later by setBoy.
		if(carryingBoy) {
			
			Invoke("setBoy", .1f);
			
			
			boundy2.SetActive(false);
			
			
			
		} 
		
		if(disableObj) {
			disableObj.SetActive(false);
		}
		if(enableObj) {
			enableObj.SetActive(true);
		}
	}
	void setBoy() {
		
		boundy2.SetActive(true);
		
	}
}
