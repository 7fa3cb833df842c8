/*
 * Fills five scroll labels with localized strings half a second after Start, looking each one up
 * under a key that matches its field name.
 */
using UnityEngine;
using UnityEngine.UI;

public class localizeDogBtns : MonoBehaviour {

    public GameObject fireScrollText;
    public GameObject tentScrollText;
    public GameObject stayScrollText;
    public GameObject deerScrollText;
    public GameObject dadScrollText;

    void Start()
    {
        Invoke("SetText", .5f);
    }
    /// <summary>
    /// Each field must hold an object that has a Text component, or its assignment throws.
    /// </summary>
    void SetText()
    {
        fireScrollText.GetComponent<Text>().text = LocalizationText.GetText("fireScrollText");
        tentScrollText.GetComponent<Text>().text = LocalizationText.GetText("tentScrollText");
        stayScrollText.GetComponent<Text>().text = LocalizationText.GetText("stayScrollText");
        deerScrollText.GetComponent<Text>().text = LocalizationText.GetText("deerScrollText");
        dadScrollText.GetComponent<Text>().text = LocalizationText.GetText("dadScrollText");
    }
    
   
}
