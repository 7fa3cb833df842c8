/*
 * Builds the resolution dropdown from the display's supported modes and applies the chosen one.
 * Start collapses duplicates, sorts by width then height, and keeps availResolutions aligned index
 * for index with the dropdown options. changeResolution reads that array through
 * dropdownMenu.value. The choice is saved to PlayerPrefs and then adjusted by the "windowed" and
 * "highdef" preferences.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using System.Linq;


public class screenResolutions : MonoBehaviour {

	private Resolution[] resolutions;
	public Dropdown dropdownMenu;
	public bool activeOnChange;
	public bool waitToActivate;


	private string[] resPresentation;
	private Resolution[] availResolutions;


	public static void StoreAvailableResolutions()
	{
	}

	void Start(){
		Resolution[] resolutions = Screen.resolutions;

		// Keys are the Resolution.ToString text, so entries with identical text collapse into one
		// and the last one read is kept.
		Dictionary<string, Resolution> unique = new Dictionary<string, Resolution>();
		foreach (var res in resolutions)
			unique[res.ToString()] = res;

		List<string> uniqueKeys = unique.Keys.ToList();
		// Sorting by width then height puts 1280 x 720 before 1280 x 1024, and both before 1920 x
		// 1080.
		uniqueKeys.Sort((a, b) => {
			int result = unique[a].width.CompareTo(unique[b].width);
			if (result != 0) return result;
			return unique[a].height.CompareTo(unique[b].height);
		});

		availResolutions= new Resolution[uniqueKeys.Count];
		resPresentation = new string[uniqueKeys.Count];

		for (int i = 0; i < uniqueKeys.Count; i++) {
			resPresentation [i] = uniqueKeys[i];
			availResolutions [i] = unique [uniqueKeys[i]];
		}

		this.resolutions = Screen.resolutions;

		for(int i = 0; i < availResolutions.Length; i++) {
			// This writes to options[i] before the matching Add, so the dropdown must start with
			// at least one option. Each pass appends a copy for the next pass to overwrite; the
			// leftovers are removed after the loop. value ends up on the largest resolution.
			dropdownMenu.options[i].text = ResToString(availResolutions[i]);
			dropdownMenu.value = i;
			dropdownMenu.options.Add(new Dropdown.OptionData(dropdownMenu.options[i].text));
		}
		dropdownMenu.options.RemoveRange(availResolutions.Length, dropdownMenu.options.Count - availResolutions.Length);

		if (waitToActivate) {
			Invoke ("activeOnChangeFunc", 1f);
		}
	}

	string ResToString(Resolution res)
	{
		return res.width + " x " + res.height;
	}



	public void changeResolution()
	{
		// activeOnChange gates all of this. With waitToActivate it turns on one second after
		// Start, so calls made while the dropdown is being filled change nothing.
		if (activeOnChange == true) {
			Screen.SetResolution (availResolutions [dropdownMenu.value].width, availResolutions [dropdownMenu.value].height, false);
			PlayerPrefs.SetInt ("screenWidth", availResolutions [dropdownMenu.value].width);
			PlayerPrefs.SetInt ("screenHeight", availResolutions [dropdownMenu.value].height);

			GameObject.Find ("hdToggle2").GetComponent<Toggle> ().isOn = true;

			int window=PlayerPrefs.GetInt("windowed", 0);
			// A stored "windowed" of 1 turns fullScreen on and, when "highdef" is 0, re-applies
			// the selection shrunk by 1.3. Any other value turns fullScreen off and stores
			// "highdef" as 1.
			if (window == 1) {

				Screen.fullScreen = true;
				int hd = PlayerPrefs.GetInt ("highdef", 1);
				if (hd == 0) {
					// Divides the selected resolution by 1.3: for example 1920 x 1080 becomes 1476
					// x 830 after truncation.
					float tempHeightf1 = availResolutions [dropdownMenu.value].width / 1.3f;
					int newWidth1 = (int)tempHeightf1;
					float tempHeightf2 = availResolutions [dropdownMenu.value].height / 1.3f;
					int newHeight1 = (int)tempHeightf2;

					Screen.SetResolution (newWidth1, newHeight1, false);
				}
			} else {
				Screen.fullScreen = false;
				PlayerPrefs.SetInt ("highdef", 1);
			}
		}
	}

	public void activeOnChangeFunc(){
		activeOnChange = true;
	}
}
