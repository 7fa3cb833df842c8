/// <summary>
/// Fills five menu labels from LocalizationText when the scene starts, looking each object up by
/// name. The "infoText" object receives the "settingsText" entry, not a key that matches its own
/// name.
/// </summary>
public class qLocalization : UnityEngine.MonoBehaviour {
	public qLocalization() {
	}
	/// <summary>
	/// GameObject.Find returns null for a missing or inactive object, and the chained GetComponent
	/// call then throws.
	/// </summary>
	void Start () {
		((UnityEngine.GameObject) UnityEngine.GameObject.Find("LevelTitle")).GetComponent<UnityEngine.UI.Text> ().text = ((string) LocalizationText.GetText("LevelTitle"));
		((UnityEngine.GameObject) UnityEngine.GameObject.Find("newGameText")).GetComponent<UnityEngine.UI.Text> ().text = ((string) LocalizationText.GetText("newGameText"));
		((UnityEngine.GameObject) UnityEngine.GameObject.Find("continueText")).GetComponent<UnityEngine.UI.Text> ().text = ((string) LocalizationText.GetText("continueText"));
		((UnityEngine.GameObject) UnityEngine.GameObject.Find("infoText")).GetComponent<UnityEngine.UI.Text> ().text = ((string) LocalizationText.GetText("settingsText"));
		((UnityEngine.GameObject) UnityEngine.GameObject.Find("exitText")).GetComponent<UnityEngine.UI.Text> ().text = ((string) LocalizationText.GetText("exitText"));
	}
}
