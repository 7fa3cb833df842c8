/*
 * Drives one row of a key-rebinding menu, plus the shared cancel button and the reset-to-defaults
 * popup. A set of public flags picks which player action the row stands for. Start fills the row's
 * own Text with the localized default key name, or with a stored key name, and fills the label
 * with the action's localized caption. reBindControls puts the matching action into InControl
 * listen mode and installs an OnBindingFound callback. That callback reaches the action through
 * the characterActions of the hudBtns found via the pauseCanvas pauseMenu, and either cancels on
 * Escape or replaces the action's bindings and records the key name. Both outcomes end in
 * stopListen, which saves the serialised binding set when something changed, hides the cancel UI
 * and stops listening on every action.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using InControl;


/// <summary>
/// One instance sits on each rebinding row and one on the cancel button. The GameObject must also
/// carry a Text component, because almost every method reads or writes GetComponent&lt;Text&gt;()
/// on it.
/// </summary>
public class keyboardButtonLang : MonoBehaviour
{
	/// <summary>
	/// Start, reBindControls and Retext test these flags with independent ifs rather than else-ifs.
	/// If two flags are set, the later block's text wins, both actions start listening, and the
	/// later OnBindingFound assignment replaces the earlier one. Only one flag should be set per
	/// row.
	/// </summary>
	public bool piggy;
	public bool equipBow;
	public bool action;
	public bool concentrate;
	public bool attack;
	public bool run;
	public bool switchPlayer;
	public bool zoom;
	public bool markers;
	public bool dog;
	public bool topDown;
	public bool horse;
	public bool rewind;
	public bool fastforward;
	public bool camRotLeft;
	public bool camRotRight;
	public bool pause;
	public bool hud;
	/// <summary>
	/// Set to true by the OnBindingFound callback only after a key has actually been applied.
	/// stopListen and stopListen2 check it to decide whether to write the whole serialised set,
	/// then reset it to false, so the flag lasts for a single rebinding session.
	/// </summary>
	public bool hasChangedBinding;
	/// <summary>
	/// Separate Text object showing the action's caption. Start and Retext write to it for every
	/// flagged row, so it must be assigned on any row that has a flag set.
	/// </summary>
	public GameObject label;
	/// <summary>
	/// Copy of action made in Start. reBindControls and Retext test this field instead of action,
	/// so the action row neither rebinds nor retexts until its Start has run.
	/// </summary>
	private bool actionbool;
	/// <summary>
	/// The row currently being rebound. It is set both on the row itself and on the cancel button's
	/// instance. stopListen turns its text white again and dereferences it without a check, so it
	/// must be set on whichever instance runs stopListen.
	/// </summary>
	public GameObject currentlyBinding;
	public MyCharacterActions characterActions;

	/// <summary>
	/// Runs once, the first time the row is enabled. For the flagged action it first writes the
	/// localized default key text, then overwrites it with the stored name under
	/// "&lt;action&gt;-Bindings" if one exists, so a saved key always wins. For example, with run
	/// set and "run-Bindings" holding "Q", the row shows Q and the label shows the runtxtlabel
	/// text.
	/// </summary>
	void Start()
	{
		characterActions = new MyCharacterActions ();
		if (piggy) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("piggytxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("piggytxtlabel");
			// The HasKey check must come after the localized assignment. Reversing the order would
			// let the default text overwrite the saved key name.
			if (PlayerPrefs.HasKey ("piggy-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("piggy-Bindings");
			}
		}
		if (equipBow) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("equipBowtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("equipBowtxtlabel");
			if (PlayerPrefs.HasKey ("equipBow-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("equipBow-Bindings");
			}
		}
		if (action) 
		{
			// Only this branch sets actionbool. The flag feeds the later rebinding and retext
			// paths for the action row.
			actionbool = true;
			GetComponent<Text> ().text = LocalizationText.GetText ("actiontxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("actiontxtlabel");
			if (PlayerPrefs.HasKey ("action-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("action-Bindings");
			}
		}
		if (concentrate) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("concentratetxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("concentratetxtlabel");
			if (PlayerPrefs.HasKey ("concentrate-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("concentrate-Bindings");
			}
		}
		if (attack) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("attacktxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("attacktxtlabel");
			if (PlayerPrefs.HasKey ("attack-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("attack-Bindings");
			}
		}
		if (run) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("runtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("runtxtlabel");
			if (PlayerPrefs.HasKey ("run-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("run-Bindings");
			}
		}
		if (switchPlayer) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("switchPlayertxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("switchPlayertxtlabel");
			if (PlayerPrefs.HasKey ("switchPlayer-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("switchPlayer-Bindings");
			}
		}
		if (zoom) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("zoomtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("zoomtxtlabel");
			if (PlayerPrefs.HasKey ("zoom-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("zoom-Bindings");
			}
		}
		if (markers) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("markerstxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("markerstxtlabel");
			if (PlayerPrefs.HasKey ("markers-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("markers-Bindings");
			}
		}
		if (dog) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("dogtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("dogtxtlabel");
			if (PlayerPrefs.HasKey ("dog-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("dog-Bindings");
			}
		}
		if (topDown) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("topDowntxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("topDowntxtlabel");
			if (PlayerPrefs.HasKey ("topDown-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("topDown-Bindings");
			}
		}
		if (horse) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("horsetxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("horsetxtlabel");
			if (PlayerPrefs.HasKey ("horse-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("horse-Bindings");
			}
		}
		if (rewind) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("rewindtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("rewindtxtlabel");
			if (PlayerPrefs.HasKey ("rewind-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("rewind-Bindings");
			}
		}
		if (fastforward) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("fastforwardtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("fastforwardtxtlabel");
			if (PlayerPrefs.HasKey ("fastforward-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("fastforward-Bindings");
			}
		}
		if (hud) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("hudtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("hudtxtlabel");
			if (PlayerPrefs.HasKey ("hud-Bindings")) {
				GetComponent<Text> ().text = PlayerPrefs.GetString ("hud-Bindings");
			}
		}
		// The pause, camRotLeft and camRotRight rows read no stored name, so at start they always
		// show their localized default text, whatever binding is saved in the serialised set.
		if (pause) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("pausetxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("pausetxtlabel");
		}
		// These two label lookups use keys without "txt" in them, unlike the other rows, so the
		// localization table must contain them in exactly this form.
		if (camRotLeft) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("camRotLefttxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("camRotLeftlabel");
		}
		if (camRotRight) 
		{
			GetComponent<Text> ().text = LocalizationText.GetText ("camRotRighttxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("camRotRightlabel");
		}
	}

	/// <summary>
	/// Starts rebinding for whichever action this row is flagged for. Each branch follows the same
	/// order: put the live action into listening mode, tint the row red, reveal the cancel button's
	/// image, button and text, and record this row as currentlyBinding on itself and on the cancel
	/// button. Only then does it install the OnBindingFound callback. That callback is a single
	/// field on the shared ListenOptions, so each call replaces the handler left by any earlier
	/// row.
	/// </summary>
	public void reBindControls ()
	{
		if (piggy) 
		{
            // Every step reaches the live actions through GameObject.Find("pauseCanvas").
            // GameObject.Find only returns active objects, so pauseCanvas must be active, with a
            // pauseMenu whose buttonObj carries hudBtns. Otherwise the chain throws a
            // NullReferenceException before listening starts. The piggy flag drives the PiggyBack
            // action.
            GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.PiggyBack.ListenForBinding();
            // The Vector4 converts implicitly to a Color as (r, g, b, a). Here (1, 0, 0, 1) is
            // opaque red, marking the row as waiting for a key, and (1, 1, 1, 1) later restores
            // opaque white.
            GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
            GameObject.Find("cancelBindingBtn").GetComponent<Image>().enabled = true;
            GameObject.Find("cancelBindingBtn").GetComponent<Button>().enabled = true;
            GameObject.Find("cancelBindingTxt").GetComponent<Text>().enabled = true;
            currentlyBinding = this.gameObject;
			// The cancel button's own instance receives this row too, so that when its stopListen
			// runs it can turn this row white again.
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			// InControl calls this with the listening action and the binding source it detected,
			// and uses the bool result to decide whether to accept the found binding. The lambda
			// closes over this row, so gameObject and GetComponent inside it refer to the row that
			// started listening.
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
                // Escape acts as cancel. Listening stops, the row returns to white, and stopListen
                // runs with hasChangedBinding still false, so nothing is saved. Because of this
                // check, this menu can never assign Escape to an action.
                if (binding == new KeyBindingSource(Key.Escape))
				{
					// Only this action is stopped here. stopListen then stops every action in the
					// set as well.
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.PiggyBack.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				// The binding is applied only if pauseCanvas can be found at the moment the key is
				// pressed. If it cannot, nothing changes, but the row still turns white,
				// stopListen runs and true is returned.
				if (GameObject.Find ("pauseCanvas")) 
				{
					// Clearing first makes the new key replace the action's bindings instead of
					// adding to them. For example, run bound to LeftShift followed by a press of Q
					// leaves run with Q only, shows "Q" on the row and stores "Q" under
					// "run-Bindings".
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    // In this file the per-action key is read back only to fill the row's Text in
                    // Start and Retext. The bindings themselves are persisted as the serialised
                    // set that stopListen writes under "Bindings".
                    PlayerPrefs.SetString("piggy-Bindings", binding.Name);
                    PlayerPrefs.SetString("piggy-Bindings", binding.Name);
					// Marks that a real change happened, so stopListen below writes the serialised
					// set before clearing the flag.
					hasChangedBinding = true;
				}
                // These closing steps run whether or not a binding was applied, so the row never
                // stays red after a key press.
                GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (equipBow) 
		{
            // The equipBow flag drives the Bow action. The steps match the piggy branch.
            GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Bow.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Bow.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1,1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    UnityEngine.PlayerPrefs.SetString("equipBow-Bindings", binding.Name);
					hasChangedBinding = true;
				}
                GetComponent<Text>().color = new Vector4(1, 1, 1, 1);
                stopListen ();
				return true;
			};
		}
		// The action row checks actionbool rather than action, so it responds only after its Start
		// has copied the flag.
		if (actionbool) 
		{
            Debug.Log ("POGGGGGGP");
			// The action flag drives the ActionBtn action.
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ActionBtn.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ActionBtn.StopListeningForBinding ();
					GetComponent<Text>().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
                // The numbered console logs mark how far the callback got. 1 means Escape was not
                // pressed, 2 and 3 bracket the applied change, and 4 and 5 bracket the closing
                // steps.
                Debug.Log("1");
                if(GameObject.Find("pauseCanvas"))
				{
                    Debug.Log("2");
                    action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    UnityEngine.PlayerPrefs.SetString("action-Bindings", binding.Name);
					hasChangedBinding = true;
					Debug.Log("3");
				}
				Debug.Log("4");
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				Debug.Log("5");
				return true;
			};
		}
		if (concentrate) 
		{
            // The concentrate flag drives the SloMo action, and its display name is stored under
            // "concentrate-Bindings".
            GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.SloMo.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.SloMo.StopListeningForBinding ();
					GetComponent<Text>().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    UnityEngine.PlayerPrefs.SetString("concentrate-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (attack) 
		{
            // The attack flag drives the FireAttack action.
            GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.FireAttack.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.FireAttack.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    UnityEngine.PlayerPrefs.SetString("attack-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (run)
		{
			// The run flag drives the RunWalk action.
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.RunWalk.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.RunWalk.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    PlayerPrefs.SetString("run-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (switchPlayer) 
		{
			// The switchPlayer flag drives the Switch action.
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Switch.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Switch.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    PlayerPrefs.SetString("switchPlayer-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (zoom) 
		{
            // The zoom flag drives the Zoom action.
            GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Zoom.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Zoom.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    UnityEngine.PlayerPrefs.SetString("zoom-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (markers) 
		{
			// The markers flag drives the Markers action.
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Markers.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Markers.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    PlayerPrefs.SetString("markers-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (dog) 
		{
            // The dog flag drives the dogMenu action.
            GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.dogMenu.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.dogMenu.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    UnityEngine.PlayerPrefs.SetString("dog-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (topDown) 
		{
			// The topDown flag drives the LookDown action, and its display name goes under
			// "topDown-Bindings".
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.LookDown.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.LookDown.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    PlayerPrefs.SetString("topDown-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (horse) 
		{
			// The horse flag drives the PetHorse action.
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.PetHorse.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.PetHorse.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    PlayerPrefs.SetString("horse-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (rewind) 
		{
			// The rewind flag drives the Rewind action.
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Rewind.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Rewind.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    PlayerPrefs.SetString("rewind-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (fastforward) 
		{
			// The fastforward flag drives the FastForward action.
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.FastForward.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.FastForward.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    PlayerPrefs.SetString("fastforward-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		if (hud) 
		{
			// The hud flag drives the ShowHud action.
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ShowHud.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ShowHud.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
                    PlayerPrefs.SetString("hud-Bindings", binding.Name);
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
		// Pause follows the same flow but writes no per-action name. The new key therefore reaches
		// the serialised set through stopListen, while Start and Retext keep showing the localized
		// default text for this row.
		if (pause) 
		{
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Pause.ListenForBinding ();
			GetComponent<Text> ().color = new Vector4 (1, 0, 0, 1);
			GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = true;
			GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = true;
			GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = true;
			currentlyBinding = this.gameObject;
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = this.gameObject;
			GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.ListenOptions.OnBindingFound = (action, binding) => {
				if (binding == new KeyBindingSource(Key.Escape))
				{
					GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Pause.StopListeningForBinding ();
					GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
					stopListen ();
					return false;
				}
				if(GameObject.Find("pauseCanvas"))
				{
					
					action.ClearBindings ();
					action.AddDefaultBinding (binding);
					gameObject.GetComponent<Text> ().text = binding.Name;
					hasChangedBinding = true;
				}
				GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);
				stopListen ();
				return true;
			};
		}
	}
	/// <summary>
	/// Ends a rebinding session, whether a key was applied or Escape cancelled it. When a change
	/// was applied, it first saves the whole binding set as one string under "Bindings". It then
	/// resets the change flag, turns the row white and moves UI focus to the done button. Finally,
	/// it hides the cancel UI, stops listening on every action and clears the cancel button's row
	/// pointer.
	/// </summary>
	public void stopListen ()
	{
		if (hasChangedBinding) 
		{
			// Save serialises every action in the hudBtns set, not just the one rebound, so the
			// stored string always holds the complete set.
			string jsonData = GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Save ();
			PlayerPrefs.SetString ("Bindings", jsonData);
		}
		hasChangedBinding = false;
		// This dereferences currentlyBinding without a null check. Calling stopListen on an
		// instance whose row was never set, or was already cleared, throws here.
		currentlyBinding.GetComponent<Text> ().color = new Vector4 (1, 1, 1, 1);

        // Clearing the selection first ensures the done button receives a fresh selection.
        // EventSystem ignores a request to select the object that is already selected.
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(GameObject.Find("doneControlCanvasBtn"));

        // The cancel UI is hidden here only while the pauseMenu reports isPaused. Outside that
        // state, only the ControlsCanvas branch below hides it.
        if (GameObject.Find("pauseCanvas")) {
			if (GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().isPaused) {
				GameObject.Find ("cancelBindingBtn").GetComponent<Image> ().enabled = false;
				GameObject.Find ("cancelBindingBtn").GetComponent<Button> ().enabled = false;
				GameObject.Find ("cancelBindingTxt").GetComponent<Text> ().enabled = false;
			}
			
			// Stopping every action, not just the one that listened, also covers a row with
			// several flags set, since reBindControls would have started several actions
			// listening.
			foreach(PlayerAction action in GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Actions)
			{
				action.StopListeningForBinding ();
			}
			// Only the cancel button's pointer is cleared. This instance's own currentlyBinding
			// keeps referencing the row.
			GameObject.Find ("cancelBindingBtn").GetComponent<keyboardButtonLang> ().currentlyBinding = null;
		}

        // If both canvases are active, both branches run, and the actions are told to stop
        // listening twice.
        if (GameObject.Find("ControlsCanvas"))
        {
            GameObject.Find("cancelBindingBtn").GetComponent<Image>().enabled = false;
            GameObject.Find("cancelBindingBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("cancelBindingTxt").GetComponent<Text>().enabled = false;

            // This branch still reaches the actions through pauseCanvas, so pauseCanvas must be
            // active here as well, or the loop throws.
            foreach (PlayerAction action in GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().buttonObj.GetComponent<hudBtns>().characterActions.Actions)
            {
                action.StopListeningForBinding();
            }
            GameObject.Find("cancelBindingBtn").GetComponent<keyboardButtonLang>().currentlyBinding = null;
        }

    }

	/// <summary>
	/// Performs only the save half of stopListen: it writes the serialised set if a change was
	/// applied and resets the flag. It touches no UI, does not stop listening and does not read
	/// currentlyBinding, so it cannot fail on a missing row.
	/// </summary>
	public void stopListen2 ()
	{
		if (hasChangedBinding) 
		{
			string jsonData = GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().buttonObj.GetComponent<hudBtns> ().characterActions.Save ();
			PlayerPrefs.SetString ("Bindings", jsonData);
		}
		hasChangedBinding = false;
	}
    /// <summary>
    /// Shows the reset popup by making its CanvasGroup interactable, fully opaque and
    /// raycast-blocking, with the Image also taking raycasts. It refreshes the three captions from
    /// localization on every open, then gives focus to the cancel option, so that is the first
    /// choice the user lands on.
    /// </summary>
    public void defaultBindingsPopUp()
    {
		GameObject.Find ("defaultPopup").GetComponent<CanvasGroup> ().interactable = true;
		GameObject.Find ("defaultPopup").GetComponent<CanvasGroup> ().alpha = 1;
		GameObject.Find ("defaultPopup").GetComponent<Image> ().raycastTarget = true;
		GameObject.Find ("defaultPopup").GetComponent<CanvasGroup> ().blocksRaycasts = true;
		GameObject.Find ("defaultPopupTxt").GetComponent<Text> ().text = LocalizationText.GetText ("defaultPopupTxt");
		GameObject.Find ("CancelDefaultPopupTxt").GetComponent<Text> ().text = LocalizationText.GetText ("CancelDefaultPopupTxt");
		GameObject.Find ("resetDefaultPopupTxt").GetComponent<Text> ().text = LocalizationText.GetText ("resetDefaultPopupTxt");
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(GameObject.Find("cancelDefaultPopupBtn"));
    }   
	/// <summary>
	/// Reverses every visibility and input setting made by defaultBindingsPopUp, so the hidden
	/// popup neither shows nor catches clicks. Focus returns to the done button.
	/// </summary>
	public void CanceldefaultBindingsPopUp()
	{
		GameObject.Find ("defaultPopup").GetComponent<CanvasGroup> ().interactable = false;
		GameObject.Find ("defaultPopup").GetComponent<CanvasGroup> ().alpha = 0;
		GameObject.Find ("defaultPopup").GetComponent<Image> ().raycastTarget = false;
		GameObject.Find ("defaultPopup").GetComponent<CanvasGroup> ().blocksRaycasts = false;
        EventSystem.current.SetSelectedGameObject(null);
        EventSystem.current.SetSelectedGameObject(GameObject.Find("doneControlCanvasBtn"));
    }

    /// <summary>
    /// Deletes the serialised set and every per-action display name, then hands over to
    /// pauseMenu.restartBtn. This method does not change the live characterActions itself. After
    /// the deletion, Start and Retext find no stored names and show the localized defaults.
    /// pauseCanvas must be active for the last call to succeed.
    /// </summary>
    public void defaultBindings()
	{
		// Removing "Bindings" drops the stored serialised set. The per-action keys below only
		// affect the text shown on the rows.
		PlayerPrefs.DeleteKey ("Bindings");
		PlayerPrefs.DeleteKey ("piggy-Bindings");
		PlayerPrefs.DeleteKey ("equipBow-Bindings");
		PlayerPrefs.DeleteKey ("action-Bindings");
		PlayerPrefs.DeleteKey ("concentrate-Bindings");
		PlayerPrefs.DeleteKey ("attack-Bindings");
		PlayerPrefs.DeleteKey ("run-Bindings");
		PlayerPrefs.DeleteKey ("switchPlayer-Bindings");
		PlayerPrefs.DeleteKey ("zoom-Bindings");
		PlayerPrefs.DeleteKey ("markers-Bindings");
		PlayerPrefs.DeleteKey ("dog-Bindings");
		PlayerPrefs.DeleteKey ("topDown-Bindings");
		PlayerPrefs.DeleteKey ("horse-Bindings");
		PlayerPrefs.DeleteKey ("rewind-Bindings");
		PlayerPrefs.DeleteKey ("fastforward-Bindings");
		PlayerPrefs.DeleteKey ("hud-Bindings");
		PlayerPrefs.DeleteKey ("piggy-Bindings");

        // GameObject.Find returns null for an inactive pauseCanvas, which would make this call
        // throw after the keys have already been deleted.
        GameObject.Find ("pauseCanvas").GetComponent<pauseMenu> ().restartBtn ();
	}
	/// <summary>
	/// Reapplies the localized texts and stored key names the way Start does, so calling it after
	/// the language or the stored names change refreshes this row. It tests actionbool for the
	/// action row and has no camRotLeft or camRotRight branch, so those rows keep whatever text
	/// they already show.
	/// </summary>
	void Retext()
	{
		if (piggy) 
		{
            // As in Start, the localized default goes first so that a stored name, when present,
            // overwrites it.
            GetComponent<Text>().text = LocalizationText.GetText("piggytxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("piggytxtlabel");
            if (PlayerPrefs.HasKey("piggy-Bindings")) {
                GetComponent<Text>().text = PlayerPrefs.GetString("piggy-Bindings");
            }
        }
		if (equipBow) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("equipBowtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("equipBowtxtlabel");
            if (PlayerPrefs.HasKey ("equipBow-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("equipBow-Bindings");
            }
        }
		// actionbool is only true after Start has run with action set. Before that, this row is
		// left unchanged.
		if (actionbool) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("actiontxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("actiontxtlabel");
            if (PlayerPrefs.HasKey ("action-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("action-Bindings");
            }
        }
		if (concentrate) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("concentratetxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("concentratetxtlabel");
            if (PlayerPrefs.HasKey ("concentrate-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("concentrate-Bindings");
            }
        }
		if (attack) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("attacktxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("attacktxtlabel");
            if (PlayerPrefs.HasKey ("attack-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("attack-Bindings");
            }
        }
		if (run) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("runtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("runtxtlabel");
            if (PlayerPrefs.HasKey ("run-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("run-Bindings");
            }
        }
		if (switchPlayer) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("switchPlayertxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("switchPlayertxtlabel");
            if (PlayerPrefs.HasKey ("switchPlayer-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("switchPlayer-Bindings");
            }
        }
		if (zoom) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("zoomtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("zoomtxtlabel");
            if (PlayerPrefs.HasKey ("zoom-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("zoom-Bindings");
            }
        }
		if (markers) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("markerstxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("markerstxtlabel");
            if (PlayerPrefs.HasKey ("markers-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("markers-Bindings");
            }
        }
		if (dog) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("dogtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("dogtxtlabel");
            if (PlayerPrefs.HasKey ("dog-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("dog-Bindings");
            }
        }
		if (topDown) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("topDowntxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("topDowntxtlabel");
            if (PlayerPrefs.HasKey ("topDown-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("topDown-Bindings");
            }
        }
		if (horse) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("horsetxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("horsetxtlabel");
            if (PlayerPrefs.HasKey ("horse-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("horse-Bindings");
            }
        }
		if (rewind) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("rewindtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("rewindtxtlabel");
            if (PlayerPrefs.HasKey ("rewind-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("rewind-Bindings");
            }
        }
		if (fastforward) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("fastforwardtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("fastforwardtxtlabel");
            if (PlayerPrefs.HasKey ("fastforward-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("fastforward-Bindings");
            }
        }
		if (hud) 
		{
            GetComponent<Text> ().text = LocalizationText.GetText ("hudtxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("hudtxtlabel");
            if (PlayerPrefs.HasKey ("hud-Bindings")) {
            	GetComponent<Text> ().text = PlayerPrefs.GetString ("hud-Bindings");
            }
        }
		// The pause row has no stored name to apply, so only its localized key text and caption
		// are refreshed.
		if (pause)
        {
            GetComponent<Text> ().text = LocalizationText.GetText ("pausetxtKey");
			label.GetComponent<Text> ().text = LocalizationText.GetText ("pausetxtlabel");
		}
	}
}
