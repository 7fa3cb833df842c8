/*
 * Shows the boat action on the HUD while the collider of the object named closeToDadCarry overlaps
 * this trigger, and hides it when that overlap ends. On entry the code tests the overlap itself
 * rather than which collider arrived. Unless hudBtns reports a boat ride in progress, it then
 * reveals the boat button and popup and collapses the carry, ladder and push controls. UI elements
 * are shown or hidden by setting their scale to one or zero, and popups are faded with
 * CrossFadeAlpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class boatBtnShow : MonoBehaviour
{
	GameObject boundy;
	GameObject boundy2;
	GameObject boundy3;
	
	public GameObject movingObject;
	void Start()
	{
		boundy = GameObject.Find("closeToDadCarry");
		boundy3 = gameObject;
	}
	void OnTriggerEnter (Collider col)
	{
		if (boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds))
		{
			// When boating is true the HUD is left as it is, so entering during a ride does not
			// reshuffle the buttons.
			bool justdidlad = GameObject.Find("Button").GetComponent<hudBtns>().boating;
			if(!justdidlad)
			{
				GameObject.Find("boatBtn").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
				GameObject.Find("poupBoat").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
				GameObject.Find("poupBoat").GetComponent<Image>().CrossFadeAlpha(1.0f, 1f, false);
				
				GameObject.Find("poupCarry").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
				GameObject.Find("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
				
				GameObject.Find("poupLadder").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
				GameObject.Find("poupPush").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
					
					GameObject.Find("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
					GameObject.Find("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
			
			
				GameObject.Find("poupNoPiggy").GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);
			
			}
			
		}
	}
	
	void OnTriggerExit (Collider col) 
	{
		
		bool justdidlad = GameObject.Find("Button").GetComponent<hudBtns>().boating;
		// On exit, the button is hidden only if the carry bounds no longer overlap and no boat ride is
		// active.
		if(!boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds) && !justdidlad)
		{
			GameObject.Find("boatBtn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
			GameObject.Find("poupBoat").GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);
		
		}
	}
	/// <summary>
	/// Fades the no-piggy popup out over one second without changing its scale.
	/// </summary>
	void noPiggyTimer()
	{
		GameObject.Find("poupNoPiggy").GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);
	}
	void noPopupTimer()
	{
		GameObject.Find("poupCarry").GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);
		GameObject.Find("poupCarryFawn").GetComponent<Image>().CrossFadeAlpha(0f, 1f, false);
	}
}
