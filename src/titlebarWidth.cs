using UnityEngine;

/// <summary>
/// Widens the title bar from 0 toward 125 units, starting 2 seconds after Start.
/// </summary>
public class titlebarWidth : MonoBehaviour {

	private float widthq;
	private float heightq;
	private bool onWidth;
	// Use this for initialization
	void Start () 
	{
		widthq = 0f;
		heightq = 1f;
		Invoke("fader", 2f);

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (widthq < 125f && onWidth)
		{
			// Each frame closes half of deltaTime of the remaining gap, so the growth slows near
			// 125 and may never quite reach it.
			widthq = Mathf.Lerp(widthq, 125f, 0.5f * Time.deltaTime);
			GetComponent<RectTransform>().sizeDelta = new Vector2(widthq, heightq);
		}
		
	}


	void fader () {
		
		onWidth = true;

	}

}
