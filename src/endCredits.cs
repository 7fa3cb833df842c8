/*
 * Plays the end credits when the Dad or the boy reaches this trigger, as a chain of Invoke calls
 * that swap the localized text of the "credits" Text and cross-fade it, then fade in a death
 * overlay and load MainMenu. Start hides the text and loads the first string, and isON lets the
 * chain start only once. Adding the delays, MainMenu loads 55 seconds after the first entry (8 +
 * 15 + 3 + 5 + 3 + 5 + 3 + 5 + 8).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class endCredits : MonoBehaviour {
	public bool isON;
	public bool easterEgg;
	GameObject SetupObj;

	void Start () {
		SetupObj = GameObject.Find ("SetupObj");
		// Alpha starts at 0 so the CrossFadeAlpha to 1 in credits is a fade-in.
		GameObject.Find ("credits").GetComponent<CanvasRenderer> ().SetAlpha(0);

		GameObject.Find ("credits").GetComponent<Text> ().text = LocalizationText.GetText ("credit5");
	}

	void OnTriggerEnter(Collider col)
	{
		// The root-name checks also accept child colliders of either character.
		if (col.transform.root.name == "DadWalk3" || col.transform.root.name == "BoyWalk3"|| col.transform.name == "BoyWalk3") {
			if (isON == false) {
				GameObject.Find ("MainCam").gameObject.GetComponent<smoothfollow>().DistanceDamping = 0.01f;

				Invoke ("credits", 8);
				isON = true;
			}

			// Outside the isON guard, so it runs on every qualifying entry: hides the main Canvas
			// and moves DadWalk3 to this trigger over 4 seconds.
			if (easterEgg == true) {
				GameObject.Find ("Canvas").GetComponent<Canvas> ().enabled = false;
				iTween.MoveTo (GameObject.Find ("DadWalk3"), gameObject.transform.position,4);

			}

		}

	}

	void credits()
	{
		GameObject.Find ("Canvas (1)").GetComponent<Canvas> ().enabled = true;


		GameObject.Find ("credits").GetComponent<Text> ().CrossFadeAlpha(1, 10, false);

		// The whale step runs only when an object named whale exists in the scene.
		if (GameObject.Find ("whale")) {
			GameObject.Find ("whale").GetComponent<tweenQ> ().enabled=true;

			GameObject.Find ("whaleMesh").GetComponent<SkinnedMeshRenderer> ().enabled=true;
		}
		Invoke ("credit1", 15);
	}

	void credit1()
	{
		GameObject.Find ("credits").GetComponent<Text> ().CrossFadeAlpha(0, 2, false);
		Invoke ("credit2", 3);

	}
	void credit2()
	{
		GameObject.Find ("credits").GetComponent<Text> ().text = LocalizationText.GetText ("credit1");

		GameObject.Find ("credits").GetComponent<Text> ().CrossFadeAlpha(1, 2, false);
		Invoke ("credit3", 5);
	}
	void credit3()
	{
		GameObject.Find ("credits").GetComponent<Text> ().CrossFadeAlpha(0, 2, false);
		Invoke ("credit4", 3);
	}
	void credit4()
	{
		GameObject.Find ("credits").GetComponent<Text> ().text = LocalizationText.GetText ("credit2");

		GameObject.Find ("credits").GetComponent<Text> ().CrossFadeAlpha(1, 2, false);
		Invoke ("credit5", 5);
	}
	void credit5()
	{
		GameObject.Find ("credits").GetComponent<Text> ().CrossFadeAlpha(0, 2, false);
		Invoke ("credit6", 3);
	}
	void credit6()
	{
		GameObject.Find ("credits").GetComponent<Text> ().text = LocalizationText.GetText ("credit3");

		GameObject.Find ("credits").GetComponent<Text> ().CrossFadeAlpha(1, 2, false);

		GameObject.Find ("titleBar1End").GetComponent<titlebarWidth> ().enabled=true;
		GameObject.Find ("titleBar2End").GetComponent<titlebarWidth> ().enabled=true;
		// Activated here because GameObject.Find only returns active objects, and credit7 looks up
		// deathCanvas by name.
		SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);

		Invoke ("credit7", 5);
	}
	void credit7()
	{
		GameObject.Find ("deathCanvas").GetComponent<Canvas> ().enabled = true;

		GameObject.Find ("deathOverlay").GetComponent<Image> ().CrossFadeAlpha(1, 7, false);

		Invoke ("credit8", 8);
	}
	void credit8()
	{
		Application.LoadLevel ("MainMenu");

	}
}
