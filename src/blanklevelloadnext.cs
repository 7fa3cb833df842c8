/*
 * Reads the next scene name from PlayerPrefs, defaulting to MainMenu, resets listener volume to
 * full and loads it asynchronously after one second.
 */
using UnityEngine;

public class blanklevelloadnext : MonoBehaviour {
public string nextlevelname;
	// Use this for initialization
	void Start () {
		nextlevelname=PlayerPrefs.GetString("nextlevelname","MainMenu");
		Invoke("loadNextLvl",1f);
		AudioListener.volume = 1f;
	}
	void loadNextLvl(){
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(nextlevelname);
	}
}
