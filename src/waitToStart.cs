using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Hides the menu texts at once, then after 0.2 seconds starts the title and menu effects and
/// removes itself.
/// </summary>
public class waitToStart : MonoBehaviour {


	// Use this for initialization
	void Start () {


		// The menu texts are set to alpha zero below, before statMainMenu runs and fades them in.
		Invoke("statMainMenu", 0.2f);

		//disable MainMenu items for fadein effect
		GameObject.Find("newGameText").GetComponent<CanvasRenderer>().SetAlpha(0);
		GameObject.Find("continueText").GetComponent<CanvasRenderer>().SetAlpha(0);
		GameObject.Find("infoText").GetComponent<CanvasRenderer>().SetAlpha(0);
		GameObject.Find("exitText").GetComponent<CanvasRenderer>().SetAlpha(0);	
		
		}

	//Activate enable these menu items once game loads
	void statMainMenu () {

		//start audio
		GameObject.Find("camfocus").GetComponent<AudioSource>().enabled = true;

		//enable the animation on titlebars
		GameObject.Find("titleBar1").GetComponent<titlebarWidth>().enabled = true;
		GameObject.Find("titleBar2").GetComponent<titlebarWidth>().enabled = true;
		
		//start fadein and text on Screen
		GameObject.Find("logo").GetComponent<fadeinTitle>().enabled = true;
		GameObject.Find("newGameText").GetComponent<fadeinTitle>().enabled = true;
		GameObject.Find("continueText").GetComponent<fadeinTitle>().enabled = true;
		GameObject.Find("infoText").GetComponent<fadeinTitle>().enabled = true;
		GameObject.Find("exitText").GetComponent<fadeinTitle>().enabled = true;
	
		//get Levelname on Screen
		GameObject.Find("LevelTitle").GetComponent<titleScriptMenu>().enabled = true;
		
		// The start logo is destroyed just as the menu fade begins.
		Destroy(GameObject.Find("logostart"));
		
		//fade out the black background
		GetComponent<Image>().CrossFadeAlpha(0.0f, 3.0f, false);

		// Waits 3.5 seconds so the 3 second background fade completes before this object is
		// destroyed.
		Invoke ("statMainMenu2",3.5f);

		//show the mouse cursor
		Cursor.visible = true;
	}
	
	void statMainMenu2 () {

	Destroy(this.gameObject);

	}
	}
