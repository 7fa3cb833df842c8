/*
 * Lets a dropdown set the bloom intensity on the post-processing profile of the object named
 * "MainCam", scaling a configured default, and stores the chosen level in PlayerPrefs. changeBloom
 * does nothing until activeOnChangeFunc runs one second after Start, so dropdown changes fired
 * before then are dropped. The option labels are filled from LocalizationText in Start, in
 * activeOnChangeFunc and in SetTextFunc.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.PostProcessing;

public class bloomLevel : MonoBehaviour {

    Resolution[] resolutions;
    public Dropdown dropdownMenu;
    public bool activeOnChange;
    public bool waitToActivate;
    /// <summary>
    /// Intensity used for the high level; the low and medium levels divide this value.
    /// </summary>
    public float defaultBloom;

    // Use this for initialization
    void Start () {

        // Until this delayed call sets activeOnChange, changeBloom ignores every dropdown change.
        Invoke("activeOnChangeFunc", 1f);

        dropdownMenu.options[3].text = LocalizationText.GetText("highLabel");
        dropdownMenu.options[2].text = LocalizationText.GetText("MediumLabel");
        dropdownMenu.options[1].text = LocalizationText.GetText("lowLabel");
        dropdownMenu.options[0].text = LocalizationText.GetText("BloomLabel");
    }//start
	
	public void changeBloom () {

        if (activeOnChange == true)
        {
            var maincam = GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>();         
            // bloomModel is edited and then assigned back to the profile in each branch below.
            var bloomModel = maincam.profile.bloom.settings;

            
            // With defaultBloom 3, low gives 1.5, medium 2 and high 3; value 0 is the heading
            // label and changes nothing. The level saved is 1, 2 or 3 as a float.
            if (dropdownMenu.value == 1) {
                bloomModel.bloom.intensity = defaultBloom / 2f;
                maincam.profile.bloom.settings = bloomModel;
                PlayerPrefs.SetFloat("bloomLevel", 1);
            }
            if (dropdownMenu.value == 2)
            {
                bloomModel.bloom.intensity = defaultBloom/1.5f;
                maincam.profile.bloom.settings = bloomModel;
                PlayerPrefs.SetFloat("bloomLevel", 2);
            }
            if (dropdownMenu.value == 3)
            {
                bloomModel.bloom.intensity = defaultBloom;
                maincam.profile.bloom.settings = bloomModel;
                PlayerPrefs.SetFloat("bloomLevel", 3);
            }
        }

    }//changeBloom

    public void activeOnChangeFunc()
    {
        activeOnChange = true;

        var maincam = GameObject.Find("MainCam").GetComponent<PostProcessingBehaviour>();
        var bloomModel = maincam.profile.bloom.settings;
        dropdownMenu.options[3].text = LocalizationText.GetText("highLabel");
        dropdownMenu.options[2].text = LocalizationText.GetText("MediumLabel");
        dropdownMenu.options[1].text = LocalizationText.GetText("lowLabel");
        dropdownMenu.options[0].text = LocalizationText.GetText("BloomLabel");
    }//

    public void SetTextFunc()
    {   
        dropdownMenu.options[3].text = LocalizationText.GetText("highLabel");
        dropdownMenu.options[2].text = LocalizationText.GetText("MediumLabel");
        dropdownMenu.options[1].text = LocalizationText.GetText("lowLabel");
        dropdownMenu.options[0].text = LocalizationText.GetText("BloomLabel");
        

    }//

}//end script
