/// <summary>
/// Plays a credit sequence as a chain of Invoke calls, where each step schedules the next by its
/// method name. The text fades in, holds, fades out, swaps to the next localized entry and fades in
/// again, and finally the credits canvas is deactivated. Renaming any step method silently breaks
/// the chain.
/// </summary>
public class startCredits : UnityEngine.MonoBehaviour {
	public startCredits() {
	}
	/// <summary>
	/// Starting at alpha 0 means the first CrossFadeAlpha to 1 shows a real fade-in.
	/// </summary>
	void  Start (){
		((UnityEngine.CanvasRenderer) UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.CanvasRenderer>()).SetAlpha(0f);
	}
	
	public void  startCreditRoll (){
		// Each call starts its own chain, so calling it twice runs two overlapping sequences.
		// Timeline from this call: canvas shown at 4s, text swaps at 12s, 20s and 28s, canvas
		// hidden at 36s.
		base.Invoke("credits",4f);
	}
	
	void  credits (){
		((UnityEngine.Behaviour) UnityEngine.GameObject.Find("Canvas (1)").GetComponent<UnityEngine.Canvas>()).enabled = true;
		((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(1f,2f,false);
		// The 5-second delay covers the 2-second fade-in plus 3 seconds fully visible.
		base.Invoke("credit1",5f);
	}
	
	void  credit1 (){
		((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
		// The 3-second delay covers the 2-second fade-out plus 1 second blank, so the text swap in
		// the next step happens while nothing is visible.
		base.Invoke("credit2",3f);
	}
	
	void  credit2 (){
		// The step numbers and localization keys are offset: credit2 uses "credit2", credit4 uses
		// "credit3" and credit6 uses "credit4".
		UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().text = ((string) LocalizationText.GetText("credit2"));
		((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(1f,2f,false);
		base.Invoke("credit3",5f);
	}
	
	void  credit3 (){
		((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
		base.Invoke("credit4",3f);
	}
	
	void  credit4 (){
		UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().text = ((string) LocalizationText.GetText("credit3"));
		((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(1f,2f,false);
		base.Invoke("credit5",5f);
	}
	
	void  credit5 (){
		((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
		base.Invoke("credit6",3f);
	}
	
	void  credit6 (){
		UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>().text = ((string) LocalizationText.GetText("credit4"));
		((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(1f,2f,false);
		base.Invoke("credit7",5f);
	}
	
	void  credit7 (){
		((UnityEngine.UI.Graphic) UnityEngine.GameObject.Find("credits").GetComponent<UnityEngine.UI.Text>()).CrossFadeAlpha(0f,2f,false);
		base.Invoke("credit8",3f);
	}
	
	void  credit8 (){
		((UnityEngine.GameObject) UnityEngine.GameObject.Find("Canvas (1)")).SetActive(false);
	}
	
	void  credit9 (){
	}
}
