/*
 * Sets three UI labels from localized English text on load; survivalFunc and casualFunc each save
 * the mode flag to PlayerPrefs, then load the OpeningSetup scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuMode : MonoBehaviour
{
    public GameObject langTitle;
    public GameObject SURVIVALText, CASUALText;
    void Awake()
    {
        // The language must be set before the GetText calls below so the labels take its strings.
        LocalizationText.SetLanguage("en");
        langTitle.GetComponent<Text>().text = LocalizationText.GetText("mode");
        SURVIVALText.GetComponent<Text>().text = LocalizationText.GetText("survivalTxt");
        CASUALText.GetComponent<Text>().text = LocalizationText.GetText("casualTxt");
    }

    public void survivalFunc()
    {
        // The flag is saved before the scene change, and the other function writes 0, so each
        // choice replaces the last.
        PlayerPrefs.SetInt("survival", 1);
        Application.LoadLevel("OpeningSetup");
    }

    public void casualFunc()
    {
        PlayerPrefs.SetInt("survival", 0);
        Application.LoadLevel("OpeningSetup");
    }


}
