/*
 * Fades a UI element in or out after waitTime seconds. When fading in, Start first makes the
 * element transparent, and fader then cross-fades its alpha. The text flag takes priority over
 * image; with neither set, it fades the LevelTitle text and both title bars by name, using a
 * TextMeshPro title when textmeshBool is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class titleScriptMenu : MonoBehaviour {
	public bool fadeIn;
	public bool image;
	public float fadetime = 4.0f;
	public bool text;
	/// <summary>
	/// The range limits only the inspector slider; code can still assign other values.
	/// </summary>
	[Range(1.0f, 10.0f)]
	public float waitTime = 1.0f;
	public bool textmeshBool;

	// Use this for initialization
	void Start () 
	{
	if (text)
	{
		if(fadeIn)
			{
			GetComponent<CanvasRenderer>().SetAlpha(0.0f);
			}
	}
	else if (image)
	{
		if(fadeIn)
		{
			GetComponent<CanvasRenderer>().SetAlpha(0.0f);
		}	

	}
	else
	{	
	// These three are cleared whatever textmeshBool is set to.
	if(fadeIn)
	{
		GameObject.Find("LevelTitle").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
		GameObject.Find("titleBar1").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
		GameObject.Find("titleBar2").GetComponent<CanvasRenderer>().SetAlpha(0.0f);
	}
	}



	Invoke("fader", waitTime);

	}

	void fader () {

	if (text)
	{
		if (!fadeIn)
		{
			// CrossFadeAlpha eases from the current alpha, which Start set to 0 for fade-ins, so
			// fading in starts from invisible.
			GetComponent<Text>().CrossFadeAlpha(0.0f, fadetime, false);
		}
		else
		{
						
			GetComponent<Text>().CrossFadeAlpha(1.0f, fadetime, false);
		}
	}
	else if (image)
	{
		if (!fadeIn)
		{
			GetComponent<Image>().CrossFadeAlpha(0.0f, fadetime, false);
		}
		else
		{
			GetComponent<Image>().CrossFadeAlpha(1.0f, fadetime, false);
		}

	}
	else if (!textmeshBool)
	{
		if (!fadeIn)
		{
			// This named-object mode ignores fadetime: fading out takes 6 seconds and fading in
			// takes 4.
			GameObject.Find("LevelTitle").GetComponent<Text>().CrossFadeAlpha(0.0f, 6.0f, false);
			GameObject.Find("titleBar1").GetComponent<Image>().CrossFadeAlpha(0.0f, 6.0f, false);
			GameObject.Find("titleBar2").GetComponent<Image>().CrossFadeAlpha(0.0f, 6.0f, false);
		}
		else
		{
			
			GameObject.Find("LevelTitle").GetComponent<Text>().CrossFadeAlpha(1.0f, 4.0f, false);
			GameObject.Find("titleBar1").GetComponent<Image>().CrossFadeAlpha(1.0f, 4.0f, false);
			GameObject.Find("titleBar2").GetComponent<Image>().CrossFadeAlpha(1.0f, 4.0f, false);
		}
	}
		
	else
	{
		
		if (!fadeIn)
		{
			GameObject.Find("LevelTitle").GetComponent<TMPro.TextMeshProUGUI>().CrossFadeAlpha(0.0f, 6.0f, false);
			GameObject.Find("titleBar1").GetComponent<Image>().CrossFadeAlpha(0.0f, 6.0f, false);
			GameObject.Find("titleBar2").GetComponent<Image>().CrossFadeAlpha(0.0f, 6.0f, false);
		}
		else
		{
			
			GameObject.Find("LevelTitle").GetComponent<TMPro.TextMeshProUGUI>().CrossFadeAlpha(1.0f, 4.0f, false);
			GameObject.Find("titleBar1").GetComponent<Image>().CrossFadeAlpha(1.0f, 4.0f, false);
			GameObject.Find("titleBar2").GetComponent<Image>().CrossFadeAlpha(1.0f, 4.0f, false);
		}
	}

	}
}
