/*
 * Unlocks and highlights levels on a map from the saved progress count. Start reads
 * "levelProgress" from PlayerPrefs and handles a value n from 1 to 14. It gives lvl1 through
 * lvl(n-1) newmaterial, gives lvln a distinct marker material, and sets unlockedLevel on each of
 * them through its gotoLevel component. It moves birdSpot onto lvln when n is at least 2. When n
 * is 1 it instead shows the tutorial canvas and schedules the hub hint: fadeHub fades three hub
 * elements in, then schedules fadeHub2 to fade them out. Any other stored value leaves every level
 * as the scene set it.
 */
using UnityEngine;
using UnityEngine.UI;

public class levelLock : MonoBehaviour {

	/// <summary>
	/// Material for every level below the current one, that is lvl1 through lvl(n-1) when the saved
	/// progress is n.
	/// </summary>
	public Material newmaterial;
	/// <summary>
	/// Marker material for the current, highest unlocked level when progress is 1 through 13.
	/// </summary>
	public Material newmaterial2;
	/// <summary>
	/// Used only for lvl14, in place of newmaterial2, when progress is 14.
	/// </summary>
	public Material newmaterial3;
	/// <summary>
	/// Canvas whose RectTransform is scaled to (1,1,1) only on the progress-1 path; every other
	/// path leaves it at the scale set in the scene.
	/// </summary>
	public GameObject hubCanvas;
	/// <summary>
	/// Text object that receives the localized "hubTxt" string and starts hidden on the progress-1
	/// path.
	/// </summary>
	public GameObject hubTxt;
	/// <summary>
	/// Moved onto the current level's position for progress 2 through 14; left where the scene
	/// placed it for progress 1 and for values outside 1 to 14.
	/// </summary>
	public GameObject birdSpot;
	/// <summary>
	/// The initializer value is replaced in Start before any branch reads it.
	/// </summary>
	int levelProgress = 3;

	// Use this for initialization
	void Start () {
		// A missing key yields 1, so a fresh save takes the tutorial branch with only lvl1
		// unlocked.
		levelProgress = PlayerPrefs.GetInt ("levelProgress", 1);
		// Re-reads the saved progress 8 seconds later. Invoke finds StartMap by its string name,
		// so renaming the method without changing this string stops the call.
		Invoke ("StartMap", 8);
		// Branches run from the highest value down, and each one sets every level up to n by
		// itself instead of falling through, so a new level needs its own complete branch. Every
		// name passed to GameObject.Find must belong to an active scene object, because Find
		// returns null otherwise and the chained GetComponent call then throws, ending Start
		// partway through.
		if (levelProgress == 14) {
			// At full progress, lvl1 through lvl13 are all completed levels and share newmaterial.
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			// Appearance and the unlockedLevel flag are set together for each level, so a level
			// drawn as unlocked also carries the flag on its gotoLevel component.
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl4").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl4").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl5").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl5").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl6").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl6").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl7").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl7").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl8").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl8").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl9").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl9").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl10").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl10").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl11").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl11").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl12").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl12").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl13").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl13").GetComponent<gotoLevel> ().unlockedLevel = true;
			// The last level uses newmaterial3 instead of newmaterial2, so at full progress it
			// looks different from the marker used at progress 1 through 13.
			GameObject.Find ("lvl14").GetComponent<Renderer> ().material = newmaterial3;
			GameObject.Find ("lvl14").GetComponent<gotoLevel> ().unlockedLevel = true;
			// birdSpot takes the world position of the current level object; only the position is
			// assigned, and its rotation and scale stay as they were.
			birdSpot.transform.position = GameObject.Find ("lvl14").transform.position;
		} else if (levelProgress == 13) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl4").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl4").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl5").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl5").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl6").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl6").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl7").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl7").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl8").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl8").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl9").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl9").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl10").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl10").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl11").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl11").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl12").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl12").GetComponent<gotoLevel> ().unlockedLevel = true;
			// The current level gets the marker material, unlike the twelve completed levels above
			// it.
			GameObject.Find ("lvl13").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl13").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl13").transform.position;
		} else if (levelProgress == 12) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl4").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl4").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl5").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl5").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl6").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl6").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl7").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl7").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl8").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl8").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl9").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl9").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl10").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl10").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl11").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl11").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl12").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl12").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl12").transform.position;
		} else if (levelProgress == 11) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl4").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl4").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl5").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl5").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl6").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl6").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl7").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl7").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl8").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl8").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl9").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl9").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl10").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl10").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl11").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl11").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl11").transform.position;
		} else if (levelProgress == 10) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl4").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl4").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl5").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl5").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl6").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl6").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl7").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl7").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl8").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl8").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl9").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl9").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl10").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl10").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl10").transform.position;
		} else if (levelProgress == 9) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl4").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl4").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl5").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl5").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl6").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl6").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl7").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl7").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl8").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl8").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl9").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl9").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl9").transform.position;
		} else if (levelProgress == 8) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl4").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl4").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl5").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl5").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl6").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl6").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl7").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl7").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl8").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl8").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl8").transform.position;
		} else if (levelProgress == 7) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl4").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl4").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl5").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl5").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl6").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl6").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl7").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl7").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl7").transform.position;
		} else if (levelProgress == 6) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl4").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl4").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl5").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl5").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl6").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl6").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl6").transform.position;
		} else if (levelProgress == 5) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl4").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl4").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl5").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl5").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl5").transform.position;
		} else if (levelProgress == 4) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl4").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl4").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl4").transform.position;
		} else if (levelProgress == 3) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl3").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl3").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl3").transform.position;
		} else if (levelProgress == 2) {
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			GameObject.Find ("lvl2").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl2").GetComponent<gotoLevel> ().unlockedLevel = true;
			birdSpot.transform.position = GameObject.Find ("lvl2").transform.position;
		} else if (levelProgress == 1) {
			// Even at the start lvl1 takes the marker material, newmaterial2, rather than
			// newmaterial.
			GameObject.Find ("lvl1").GetComponent<Renderer> ().material = newmaterial2;
			GameObject.Find ("lvl1").GetComponent<gotoLevel> ().unlockedLevel = true;
			// The tutorial canvas is enabled by name, so an active object named tutCanvas with a
			// Canvas component must exist in the scene.
			GameObject.Find ("tutCanvas").GetComponent<Canvas> ().enabled = true;
			// Sets the hub canvas to unit scale; this is the only place the class changes that
			// scale.
			hubCanvas.GetComponent<RectTransform> ().localScale = new Vector3 (1, 1, 1);
			// The string is fetched from LocalizationText by the key hubTxt and set before the
			// fade, so the text is already filled in when it fades in.
			hubTxt.GetComponent<Text> ().text = LocalizationText.GetText ("hubTxt");
			// The alpha of each hub element's CanvasRenderer is set to zero so the later
			// CrossFadeAlpha to 1 starts from invisible; without this, the fade-in would start
			// from whatever alpha the elements already had.
			GameObject.Find ("hubImage").GetComponent<CanvasRenderer>().SetAlpha (0);
			hubTxt.GetComponent<CanvasRenderer> ().SetAlpha (0);
			GameObject.Find("hubImage2").GetComponent<CanvasRenderer>().SetAlpha (0);
			// Timeline from Start: the elements are hidden at 0 s, fadeHub runs at 3 s and fades
			// them in over 2 s (fully shown at 5 s), and fadeHub2 runs 12 s after fadeHub, at 15
			// s, fading them out by 17 s.
			Invoke ("fadeHub", 3);
		}
	}
	
	/// <summary>
	/// Refreshes levelProgress from PlayerPrefs with the same default of 1. It changes only the
	/// field, and Start's unlock branches do not run again.
	/// </summary>
	void StartMap(){
		levelProgress = PlayerPrefs.GetInt ("levelProgress", 1);
	}

	/// <summary>
	/// Fades the hub image, text and second image from their current alpha to 1 over 2 seconds.
	/// ignoreTimeScale is false, so the fade follows Time.timeScale and stalls while the timescale
	/// is zero.
	/// </summary>
	void fadeHub(){
		GameObject.Find ("hubImage").GetComponent<Image> ().CrossFadeAlpha (1, 2, false);
		// The text is found here by the name hubTxt, not through the hubTxt field used in Start,
		// so the scene object must carry that exact name for this fade to reach it.
		GameObject.Find ("hubTxt").GetComponent<Text> ().CrossFadeAlpha (1, 2, false);
		GameObject.Find ("hubImage2").GetComponent<Image> ().CrossFadeAlpha (1, 2, false);
		// Chains the fade-out 12 seconds after this fade-in begins, which leaves about 10 seconds
		// of full visibility after the 2-second fade.
		Invoke ("fadeHub2", 12);
	}
	/// <summary>
	/// Reverses fadeHub, taking all three hub elements to alpha 0 over 2 seconds. It runs only when
	/// fadeHub schedules it, so only on the progress-1 path.
	/// </summary>
	void fadeHub2(){
		GameObject.Find ("hubImage").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
		GameObject.Find ("hubTxt").GetComponent<Text> ().CrossFadeAlpha (0, 2, false);
		GameObject.Find ("hubImage2").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
	}
}
