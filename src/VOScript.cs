/*
 * Shows voiceover subtitle lines at set times. In timer mode (scriptstart false), VOfunc shows a
 * line and reschedules itself by the gap to the next timestamp. In sync mode (syncAS), VOfuncSync
 * polls the audio clip every 0.4 seconds and fires VOfunc once playback passes the current line's
 * timestamp. After the last line, VOfuncEnd clears the text and fades out the background.
 */
using UnityEngine;
using UnityEngine.UI;

public class VOScript : MonoBehaviour {

	public float [] timestamp;
		
		
		
	public int currentline;
	public int creditlvl;
	public bool scriptstart;
	public float invokeTime;
	public float counterTime;
	public bool delay;
	public float delayTime;
	public GameObject voiceoverGO;
	public float finalTimeStamp=4.0f;
	public bool syncAS;
	private AudioSource voAS;
	public bool tmProBool;
	private GameObject voBG;
	private bool hasFadedin=false;
	
	
	// Use this for initialization
	void Start () {
	
		if (!scriptstart)
		{
			if (!delay)
			{
					Invoke ("VOfunc", timestamp[0]);
			invokeTime = timestamp[currentline]-invokeTime;
			}
			else
			{
			Invoke ("delayFunc", delayTime);
			}
		}
		
		if (syncAS)
		{
			if (!delay)
			{
				voAS = voiceoverGO.GetComponent<AudioSource>();
				Invoke ("VOfuncSync", 0.4f);
			}
			else
			{
				Invoke ("delayFunc", delayTime);
			}
		}
		
		if (GameObject.Find ("voBG"))
		{
		voBG = GameObject.Find ("voBG");
		voBG.GetComponent<CanvasRenderer>().SetAlpha(0.0f);
		}
		
		string language = PlayerPrefs.GetString("language", "en");
		// Only a language whose first two letters are "en" keeps the text outline; "en" is the
		// default when nothing is stored.
		string langCode = language.Substring(0,2);
		
		if(GetComponent<Outline>())
		{
		if (langCode == "en")
		{
		GetComponent<Outline>().enabled=true;
		}
		else
		{
		GetComponent<Outline>().enabled=false;
		}
		}
				
	}
	
	public void delayFunc () {
		if (syncAS)
		{
			voAS = voiceoverGO.GetComponent<AudioSource>();
			Invoke ("VOfuncSync", 0.4f);
		}
		else
		{
			Invoke ("VOfunc", timestamp[0]);
			invokeTime = timestamp[currentline]-invokeTime;
		}
	}
	
	

	
	public void VOfunc () {
		
	
		if(!tmProBool){
		GameObject.Find ("VOtext").GetComponent<Text>().text = LocalizationText.GetText("lvl" + creditlvl + "line" + currentline);
				}
		else
		{
		GameObject.Find ("VOtext").GetComponent<TMPro.TextMeshProUGUI>().text = LocalizationText.GetText("lvl" + creditlvl + "line" + currentline);
		}

		if(currentline < timestamp.Length-1)
		{
		counterTime = timestamp[currentline];
		currentline = currentline +1;
		invokeTime = timestamp[currentline]-counterTime;
		Invoke ("VOfunc", invokeTime);
		
		if (!hasFadedin)
		{
			voBG.GetComponent<Image>().CrossFadeAlpha(1.0f,1.0f,false);
			hasFadedin = true;
		}

		}

		else
		{
			finalTimeStamp = finalTimeStamp - counterTime;
			Invoke ("VOfuncEnd", finalTimeStamp);
			CancelInvoke ("VOfuncSync");
		}

	}
	
	void VOfuncEnd () {

		if(!tmProBool)
		{
		GameObject.Find ("VOtext").GetComponent<Text>().text = string.Empty;
		}
		else
		{
		GameObject.Find ("VOtext").GetComponent<TMPro.TextMeshProUGUI>().text = string.Empty;
		}
		voBG.GetComponent<Image>().CrossFadeAlpha(0.0f,1.0f,false);
	}
	
	public void VOfuncSync () {

		Invoke ("VOfuncSync", 0.4f);

	
		if (voAS.time >= timestamp[currentline])
		{
			CancelInvoke("VOfunc");
			Invoke ("VOfunc", 0);
		
			CancelInvoke ("VOfuncSync");
			Invoke("VOfuncSync", 0);
		}
	}
	
}
