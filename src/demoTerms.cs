/// <summary>
/// Runs a demo access screen whose behaviour depends on two saved counters, "hasSetup" and
/// "gameData". Start picks which UI object gets focus, and both Start and acceptDemo test the same
/// condition: no setup yet, or gameData above 3. In that case a typed code must match a fixed list
/// and then be confirmed by a web request. Otherwise acceptDemo just increments gameData and loads
/// "OpeningSetup". Rejections show a red message in the wic label, and fixText restores the label
/// five seconds later through Invoke.
/// </summary>
public class demoTerms : UnityEngine.MonoBehaviour {
	public UnityEngine.GameObject text;
	public UnityEngine.GameObject toggle;
	public UnityEngine.GameObject wic;
	public UnityEngine.GameObject OFF;
	int swidth;
	int sheight;
	public demoTerms() {
	}
	void  Start (){
		// Both counters default to 0, so a fresh install with no saved keys takes the first branch
		// and lands on the code entry screen.
		int j = UnityEngine.PlayerPrefs.GetInt("hasSetup",0);
		int r = UnityEngine.PlayerPrefs.GetInt("gameData",0);
		if(j==0 || r>3){
			// The selection is cleared before the target is selected, so the target receives a
			// fresh select event even if it was already the current selection.
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
        	UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("InputField"), null);
			// The saved size is reused when present; otherwise the current screen size is kept.
			// The windowed flag passed here is overridden by the fullScreen assignment further
			// down.
			this.swidth = UnityEngine.PlayerPrefs.GetInt("screenWidth",UnityEngine.Screen.width);
			this.sheight = UnityEngine.PlayerPrefs.GetInt("screenHeight",UnityEngine.Screen.height);
			UnityEngine.Screen.SetResolution(this.swidth, this.sheight, false);
		} else{
			this.OFF.SetActive(false);
			UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(null);
        	UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(UnityEngine.GameObject.Find("doneControlCanvasBtn"), null);
			this.swidth = UnityEngine.Screen.width;
			this.sheight = UnityEngine.Screen.height;
			UnityEngine.Screen.SetResolution(this.swidth, this.sheight, false);
		}
		// Only the value 0 leaves the game windowed. Any other value, including the default 1,
		// turns on fullscreen and also stores highdef = 1.
		int i = UnityEngine.PlayerPrefs.GetInt("windowed",1);
		if(i==0){
			UnityEngine.Screen.fullScreen = false;
		} else{
			UnityEngine.Screen.fullScreen = true;
			UnityEngine.PlayerPrefs.SetInt("highdef",1);
		}
	}
	
	public void  acceptDemo (){
		int j = UnityEngine.PlayerPrefs.GetInt("hasSetup",0);
		int r = UnityEngine.PlayerPrefs.GetInt("gameData",0);
		if(j==0 || r>3){
			// The label text must equal one of these twelve strings exactly, with no trimming.
			// Only a match reaches the network check.
			if(this.text.GetComponent<UnityEngine.UI.Text>().text =="045694" ||
			this.text.GetComponent<UnityEngine.UI.Text>().text =="194358" ||
			this.text.GetComponent<UnityEngine.UI.Text>().text =="031568" ||
			this.text.GetComponent<UnityEngine.UI.Text>().text =="986420" ||
			this.text.GetComponent<UnityEngine.UI.Text>().text =="358341" ||
			this.text.GetComponent<UnityEngine.UI.Text>().text =="975350" ||
			this.text.GetComponent<UnityEngine.UI.Text>().text =="052350" ||
			this.text.GetComponent<UnityEngine.UI.Text>().text =="163001" ||
			this.text.GetComponent<UnityEngine.UI.Text>().text =="637921" ||
			this.text.GetComponent<UnityEngine.UI.Text>().text =="542170" ||
			this.text.GetComponent<UnityEngine.UI.Text>().text =="777541" ||
			this.text.GetComponent<UnityEngine.UI.Text>().text =="438100"
			){
			base.StartCoroutine(GetText());
			} else {
				this.wic.GetComponent<UnityEngine.UI.Text>().text = "WRONG CODE.";
				((UnityEngine.UI.Graphic) this.wic.GetComponent<UnityEngine.UI.Text>()).color = UnityEngine.Color.red;
				// The error text stays for 5 seconds, after which fixText puts back the prompt and
				// its white colour.
				base.Invoke("fixText",5f);	
			}
		}
		else{
			// Example: with hasSetup set and gameData 3, this stores 4. The next call then sees r
			// > 3 and falls back to requiring a code.
			UnityEngine.PlayerPrefs.SetInt("gameData",r+1);
			UnityEngine.SceneManagement.SceneManager.LoadScene("OpeningSetup");
		}
	}
	
	void  fixText (){
		this.wic.GetComponent<UnityEngine.UI.Text>().text = "WATERMARK ID CODE (WIC):";
		((UnityEngine.UI.Graphic) this.wic.GetComponent<UnityEngine.UI.Text>()).color = UnityEngine.Color.white;
	}
	
	/// <summary>
	/// Sends a GET request with the entered code as the id query value and waits for the reply. A
	/// transport error is only logged, so the screen shows no message in that case.
	/// </summary>
	System.Collections.IEnumerator  GetText (){
		UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get("http://www.demo-server.example/demoPass.php?id="+this.text.GetComponent<UnityEngine.UI.Text>().text);
        yield return www.Send();
		if(www.isError) {
		    UnityEngine.Debug.Log(www.error);
		}
		else {
	    	UnityEngine.Debug.Log(www.downloadHandler.text);	
			// The response body must be exactly "true". Any other body, including an empty one, is
			// shown as an expired code.
			if(www.downloadHandler.text=="true"){
				if(this.toggle.GetComponent<UnityEngine.UI.Toggle>().isOn){
					// Resetting gameData to 0 allows four later acceptDemo calls (0→1→2→3→4) to
					// skip the code while hasSetup is nonzero.
					UnityEngine.PlayerPrefs.SetInt("gameData",0);
					UnityEngine.SceneManagement.SceneManager.LoadScene("BeginSettings");
				} else{
					this.wic.GetComponent<UnityEngine.UI.Text>().text = "PLEASE ACCEPT TERMS TO CONTINUE.";
					((UnityEngine.UI.Graphic) this.wic.GetComponent<UnityEngine.UI.Text>()).color = UnityEngine.Color.red;
					base.Invoke("fixText",5f);
				}
			} else{
				this.wic.GetComponent<UnityEngine.UI.Text>().text = "CODE EXPIRED.";
				((UnityEngine.UI.Graphic) this.wic.GetComponent<UnityEngine.UI.Text>()).color = UnityEngine.Color.red;
				base.Invoke("fixText",5f);				
			}
		}
	}
}
