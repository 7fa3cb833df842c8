/*
 * Writes localized strings into the settings and help canvas labels once, at Start. Each label is
 * found by scene object name with GameObject.Find, so every named object must be active when Start
 * runs. If one is missing, Find returns null, the following GetComponent call throws, and every
 * later label is skipped.
 */
using UnityEngine;
using UnityEngine.UI;


public class localizeHelpCanvas : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Many object names differ from their keys, such as the numbered suffixes here, so a
        // rename must update the name and the key separately.
        GameObject.Find("qualityLabel3").GetComponent<Text>().text = LocalizationText.GetText("qualityLabel");
        GameObject.Find("title3").GetComponent<Text>().text = LocalizationText.GetText("settingsLabel");
        GameObject.Find("fpsToggle2Text").GetComponent<Text>().text = LocalizationText.GetText("fpsToggleText");
        GameObject.Find("hdToggle2Text").GetComponent<Text>().text = LocalizationText.GetText("hdToggleText");
        GameObject.Find("aaToggle2Text").GetComponent<Text>().text = LocalizationText.GetText("aaToggleText");
        GameObject.Find("dofToggle2Text").GetComponent<Text>().text = LocalizationText.GetText("dofToggleText");
        GameObject.Find("stylizedToggle2Text").GetComponent<Text>().text = LocalizationText.GetText("stylizedToggleText");
        GameObject.Find("sfxLabel2").GetComponent<Text>().text = LocalizationText.GetText("sfxLabel");
        GameObject.Find("musicLabel2").GetComponent<Text>().text = LocalizationText.GetText("musicLabel");
        GameObject.Find("sensitivityLabel2").GetComponent<Text>().text = LocalizationText.GetText("sensitivityLabel");
        GameObject.Find("sensitivityAimLabel2").GetComponent<Text>().text = LocalizationText.GetText("sensitivityAimLabel");
        GameObject.Find("fovLabel3").GetComponent<Text>().text = LocalizationText.GetText("fovLabel");
        GameObject.Find("aoToggle2Text").GetComponent<Text>().text = LocalizationText.GetText("aoToggleText");
        GameObject.Find("doneInfoBtn2Text").GetComponent<Text>().text = LocalizationText.GetText("doneInfoBtnText");
        GameObject.Find("controlsText").GetComponent<Text>().text = LocalizationText.GetText("controlsBtnText");
        GameObject.Find("progressBtnText").GetComponent<Text>().text = LocalizationText.GetText("progressBtnText");
        GameObject.Find("progressBtnText").GetComponent<Text>().text = LocalizationText.GetText("progressBtnText");
        GameObject.Find("winToggle2Text").GetComponent<Text>().text = LocalizationText.GetText("winToggle2Text");
        GameObject.Find("warmSliderLabel").GetComponent<Text>().text = LocalizationText.GetText("warmSliderLabel");
        GameObject.Find("blurToggle2Text").GetComponent<Text>().text = LocalizationText.GetText("motiobBlurText");
        // These three labels use keys unlike their object names: LazyCam, Survival and Minimap.
        GameObject.Find("cinematicToggleText").GetComponent<Text>().text = LocalizationText.GetText("LazyCam");
        GameObject.Find("survivalToggleText").GetComponent<Text>().text = LocalizationText.GetText("Survival");
        GameObject.Find("mapToggleText").GetComponent<Text>().text = LocalizationText.GetText("Minimap");

    }
}
