/*
 * Runs the horse-petting tutorial. Start hides the halo, the next-level object and the tutorial
 * UI. The first trigger entry by the object named like DadWalk3 reveals them, enables the horse's
 * pethorse component, slides the fence and fades the tutorial in. After that, holding the PetHorse
 * action schedules isRidingCheck, which fades the tutorial out once hudBtns reports petHorsing.
 * The gamepad PlayerPrefs value picks which of two hint elements is shown and later hidden, so
 * both branches must stay in step.
 */
using UnityEngine;
using UnityEngine.UI;

public class enableHorse : MonoBehaviour
{

	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	private GameObject boundy4;
	private GameObject boundy5;
	/// <summary>
	/// Set on the first matching trigger entry and never cleared, so the reveal runs only once and
	/// Update ignores input before it.
	/// </summary>
	private bool isEnabled;
	public GameObject horseTutCanvas;
	public MyCharacterActions characterActions;

	// Use this for initialization
	void Start()
	{

		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("petHorse");
		boundy3 = GameObject.Find("horseHalo");
		boundy4 = GameObject.Find("nextLevel");

		// Takes the input actions from hudBtns on the Button object, replacing any value assigned
		// in the Inspector.
		characterActions = GameObject.Find("Button").GetComponent<hudBtns>().characterActions;


		boundy3.SetActive(false);
		boundy4.SetActive(false);


		// Zeroing the CanvasRenderer alpha makes the later CrossFadeAlpha calls fade these in from
		// invisible rather than from full opacity.
		GameObject.Find("tutHorseText").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("tutHorseImage").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("tutHorseImage2").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("tutHorse").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("tutHorseText (1)").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("petHorseBtn").GetComponent<CanvasRenderer>().SetAlpha(0f);
		GameObject.Find("petHorseBtn2").GetComponent<CanvasRenderer>().SetAlpha(0f);


		boundy2.GetComponent<Animation>().CrossFade("Idle");

	}

	// Update is called once per frame
	void Update()
	{
		if (characterActions.PetHorse.IsPressed && isEnabled)
		{
			// This runs on every frame the action is held, so each frame queues another check half
			// a second later.
			Invoke("isRidingCheck", 0.5f);
		}
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == boundy.name)
		{
			if (!isEnabled)
			{
				isEnabled = true;

                    boundy3.SetActive(true);
				boundy4.SetActive(true);
				GetComponent<AudioSource>().PlayDelayed(0.0f);
				boundy2.GetComponent<pethorse>().enabled = true;
				// Moves the fence -10 on z over 6 seconds in a single eased, non-looping move.
				iTween.MoveAdd(GameObject.Find("Fence"), iTween.Hash("z", -10, "time", 6, "easeType", "easeinoutcubic", "loopType", "none"));
				GameObject.Find("Button").GetComponent<hudBtns>().gotPetHorse();
				GameObject.Find("tutHorseText").GetComponent<Text>().CrossFadeAlpha(1f, 2.0f, false);
				GameObject.Find("tutHorseImage").GetComponent<Image>().CrossFadeAlpha(1f, 2.0f, false);
				GameObject.Find("tutHorseImage2").GetComponent<Image>().CrossFadeAlpha(1f, 2.0f, false);


				GameObject.Find("tutHorseText").GetComponent<Text>().text = (LocalizationText.GetText("tutHorse"));

                if (PlayerPrefs.GetInt("gamepad", 0) == 0)
                {
                    GameObject.Find("tutHorse").GetComponent<Image>().CrossFadeAlpha(1f, 2.0f, false);
                }
				else
				{
					GameObject.Find("tutHorseText (1)").GetComponent<Text>().CrossFadeAlpha(1f, 2.0f, false);
					GameObject.Find("tutHorseText (1)").GetComponent<Text>().text = (LocalizationText.GetText("horsetxtKey"));
					// A saved binding string replaces the localized hint.
					if (PlayerPrefs.HasKey("horse-Bindings")) { GameObject.Find("tutHorseText (1)").GetComponent<Text>().text = PlayerPrefs.GetString("horse-Bindings"); }
				}

			}
		}
	}



	void isRidingCheck()
	{
		// The fade-out happens only when hudBtns reports petting; otherwise the tutorial stays
		// until a later press passes the check.
		bool check = GameObject.Find("Button").GetComponent<hudBtns>().petHorsing;
		if (check)
		{
			GameObject.Find("tutHorseText").GetComponent<Text>().CrossFadeAlpha(0.0f, 2.0f, false);
            GameObject.Find("tutHorseImage").GetComponent<Image>().CrossFadeAlpha(0.0f, 2.0f, false);
			GameObject.Find("tutHorseImage2").GetComponent<Image>().CrossFadeAlpha(0.0f, 2.0f, false);

            if (PlayerPrefs.GetInt("gamepad", 0) == 0)
            {
                GameObject.Find("tutHorse").GetComponent<Image>().CrossFadeAlpha(0.0f, 2.0f, false);
            }
			else
			{
				GameObject.Find("tutHorseText (1)").GetComponent<Text>().CrossFadeAlpha(0.0f, 2.0f, false);
			}
		}
	}


}
