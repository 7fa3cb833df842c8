/*
 * Drives an enemy that grabs the boy on contact, carries him toward deathCapsule and can be killed
 * by an attacking Dad. Catching parents the boy to carrySpot, disables his movement, retargets
 * navFollowEnd and shows three gauge images, with gaugesRefresh sizing one of them every 0.5
 * seconds; relase or leaving the trigger reverses all of this. Update frees the boy as soon as
 * there is movement input while he is the selected player. A Dad hit destroys the navigation
 * components, and releaseDie then destroys this component too.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

public class evilCatchKid : MonoBehaviour {
	public GameObject deathCapsule;
	public GameObject carrySpot;
	public GameObject boyObj;
	public Animation anim;
	public bool holdingKid;
	/// <summary>
	/// Size given to evilGauge on each refresh.
	/// </summary>
	Vector2 rectSizeMinus;
	float distToFire;
	public GameObject evilGauge;
	float holdey;

	public bool gamePad;
	public bool mouse;

	/// <summary>
	/// Once true, the boy is no longer caught and the Dad is no longer moved in OnTriggerStay.
	/// </summary>
	public bool deadDad;

	MyCharacterActions characterActions;

	void Start () {
		// Gauges start invisible so the later CrossFadeAlpha calls fade them in and out.
		GameObject.Find ("evilDadGauge").GetComponent<CanvasRenderer> ().SetAlpha(0);
		GameObject.Find ("evilDadGauge2").GetComponent<CanvasRenderer> ().SetAlpha(0);
		GameObject.Find ("evilDadBar").GetComponent<CanvasRenderer> ().SetAlpha(0);

		characterActions = new MyCharacterActions();
		characterActions.Left.AddDefaultBinding(InControl.InputControlType.LeftStickLeft);
		characterActions.Left.AddDefaultBinding(InControl.Key.A);
		characterActions.Left.AddDefaultBinding(InControl.Key.LeftArrow);
		characterActions.Right.AddDefaultBinding(InControl.InputControlType.LeftStickRight);
		characterActions.Right.AddDefaultBinding(InControl.Key.D);
		characterActions.Right.AddDefaultBinding(InControl.Key.RightArrow);
		characterActions.Forwards.AddDefaultBinding(InControl.InputControlType.LeftStickUp);
		characterActions.Forwards.AddDefaultBinding(InControl.Key.W);
		characterActions.Forwards.AddDefaultBinding(InControl.Key.UpArrow);
		characterActions.Backwards.AddDefaultBinding(InControl.InputControlType.LeftStickDown);
		characterActions.Backwards.AddDefaultBinding(InControl.Key.S);
		characterActions.Backwards.AddDefaultBinding(InControl.Key.DownArrow);




		// A stored gamepad value of 0, which is also the default when nothing is stored, makes
		// Update read the gamepad axes; any other value makes it read characterActions.
		if (PlayerPrefs.GetInt ("gamepad", 0) == 0) {
							gamePad = true;

							mouse = false;


				} else {
			gamePad = false;
			mouse = true;
				
				}

	}


	void Update()
	{


		// Any non-zero input on either axis frees the boy, so pushing the stick or a move key
		// while he is selected breaks the hold.
		if (holdingKid == true && boyObj.GetComponent<ThidPersonExampleController> ().selectedPlayer) {
			Vector3 input=new Vector3(characterActions.Move.X, 0, characterActions.Move.Y);

			if(gamePad){
				input = new Vector3(Input.GetAxis("Left Stick X Axis"), 0, Input.GetAxis("Left Stick Y Axis"));
			}else{
				input = new Vector3(characterActions.Move.X, 0, characterActions.Move.Y);
			}



				if(input!=Vector3.zero){

				     relase ();
			}
		}

	}

	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.name == "BoyWalk3" && deadDad==false) {
			GameObject.Find ("BoyWalk3").transform.position = carrySpot.transform.position;
			GameObject.Find ("BoyWalk3").transform.localRotation = carrySpot.transform.localRotation;
			GameObject.Find ("BoyWalk3").transform.SetParent (carrySpot.transform);
			// Both the CharacterMotor and the controller script are turned off so the boy stays at
			// carrySpot while parented.
			GameObject.Find ("BoyWalk3").GetComponent<CharacterMotor> ().enabled = false;
			GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController> ().deactivated = true;
			GetComponent<navFollowEnd> ().target = deathCapsule.transform;
			holdingKid = true;
			GameObject.Find ("evilDadGauge").GetComponent<Image> ().CrossFadeAlpha (1, 2, false);
			GameObject.Find ("evilDadGauge2").GetComponent<Image> ().CrossFadeAlpha (1, 2, false);
			GameObject.Find ("evilDadBar").GetComponent<Image> ().CrossFadeAlpha (1, 2, false);

			// Runs the gauge refresh at once and then every 0.5 seconds until a release cancels
			// it.
			InvokeRepeating ("gaugesRefresh", 0, 0.5f);
		}

		if (col.gameObject.name == "DadWalk3") {
		bool hit = GameObject.Find ("Button").GetComponent<hudBtns> ().attack;
			if (hit == true) {
				// Lowers the body by 0.15 units on death.
				Vector3 transformDown = new Vector3 (0, -.15f, 0);


				// When holding the boy, relase frees him at once; in both branches releaseDie
				// follows 0.5 seconds later and destroys this component.
				if (holdingKid == true) {
					deadDad = true;
					Invoke ("releaseDie", 0.5f);
					relase ();
					GetComponent<navFollowEnd> ().enabled = false;
					GetComponent<NavMeshAgent> ().enabled = false;
					// Destroy takes effect at the end of the frame, which is why releaseDie checks
					// for navFollowEnd before using it.
					Destroy (GetComponent<navFollowEnd> ());
					Destroy (GetComponent<NavMeshAgent> ());
					transform.GetComponent<Animation> ().CrossFade ("death");
					transform.position = transform.position + transformDown;


				} else {
					deadDad = true;
					Invoke ("releaseDie", 0.5f);
					GetComponent<navFollowEnd> ().enabled = false;


					GetComponent<NavMeshAgent> ().enabled = false;
					Destroy (GetComponent<navFollowEnd> ());
					Destroy (GetComponent<NavMeshAgent> ());
					transform.GetComponent<Animation> ().CrossFade ("death");
					GetComponent<BoxCollider> ().enabled = false;
					GameObject.Find ("evilDadGauge").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
					GameObject.Find ("evilDadGauge2").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
					GameObject.Find ("evilDadBar").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
					transform.position = transform.position + transformDown;

					Destroy (GetComponent<evilCatchKid> ());
				}

			}

		}

		// Objects tagged projectile stick to carrySpot; they need a bowMove component, whose
		// sparks show when its triggerON is set.
		if (col.transform.tag == "projectile") {
			if (col.GetComponent<bowMove> ().triggerON) {
				col.GetComponent<bowMove> ().sparks.SetActive (true);
			}

			col.gameObject.transform.SetParent (carrySpot.transform);
			col.transform.position = carrySpot.transform.position;
			col.gameObject.transform.localRotation = carrySpot.transform.localRotation;
		}
	}
	void OnTriggerStay(Collider col)
	{
		if (col.gameObject.name == "DadWalk3") {
		bool hit = GameObject.Find ("Button").GetComponent<hudBtns> ().attack;
			if (hit == false) {

				if (deadDad == false) {

					// Set every physics step while the Dad stays inside without attacking; the
					// velocity points from the Dad toward this enemy and grows with distance, so 2
					// units apart gives a speed of 40.
					Vector3 openDirec = transform.position - col.transform.position;
					col.GetComponent<CharacterMotor> ().movement.velocity = openDirec * 20;

				}
			}

		}
	}

	void OnTriggerExit(Collider col)
	{
		// Leaving the trigger undoes the catch in the same steps as relase, but without the
		// collider pause.
		if (col.gameObject.name == "BoyWalk3") {
			GameObject.Find ("BoyWalk3").transform.SetParent (null);
			col.GetComponent<CharacterController> ().enabled = true;
			col.GetComponent<CharacterMotor> ().enabled = true;
			col.GetComponent<ThidPersonExampleController> ().deactivated = false;
			GetComponent<navFollowEnd> ().target = GameObject.Find ("BoyWalk3").transform;
			holdingKid = false;
			GameObject.Find ("evilDadGauge").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
			GameObject.Find ("evilDadGauge2").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
			GameObject.Find ("evilDadBar").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
			CancelInvoke ("gaugesRefresh");
		}
	}
	public void relase()
	{
		GameObject.Find ("BoyWalk3").transform.SetParent (null);
		GameObject.Find ("BoyWalk3").GetComponent<CharacterController> ().enabled = true;
		GameObject.Find ("BoyWalk3").GetComponent<CharacterMotor> ().enabled = true;
		GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController> ().deactivated = false;

		GetComponent<navFollowEnd> ().target = GameObject.Find ("BoyWalk3").transform;
		holdingKid = false;

		// The collider stays off for 0.5 seconds until ontrig turns it back on, so the boy, still
		// overlapping, is not caught again at once.
		GetComponent<BoxCollider> ().enabled = false;
		Invoke ("ontrig", 0.5f);
		GameObject.Find ("evilDadGauge").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
		GameObject.Find ("evilDadGauge2").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
		GameObject.Find ("evilDadBar").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
		CancelInvoke ("gaugesRefresh");
	}
	public void releaseDie()
	{
		GameObject.Find ("BoyWalk3").transform.SetParent (null);
		GameObject.Find ("BoyWalk3").GetComponent<CharacterController> ().enabled = true;
		GameObject.Find ("BoyWalk3").GetComponent<CharacterMotor> ().enabled = true;
		GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController> ().deactivated = false;

		if (GetComponent<navFollowEnd> ()) GetComponent<navFollowEnd> ().target = GameObject.Find ("BoyWalk3").transform;
		holdingKid = false;

		GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("evilDadGauge").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
		GameObject.Find ("evilDadGauge2").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
		GameObject.Find ("evilDadBar").GetComponent<Image> ().CrossFadeAlpha (0, 2, false);
		// Last step of the death: after freeing the boy and hiding the gauges, this component
		// removes itself.
		Destroy (GetComponent<evilCatchKid> ());
	}
	public void ontrig()
	{
		GetComponent<BoxCollider> ().enabled = true;
	}
	public void gaugesRefresh()
	{

		distToFire = Vector3.Distance (transform.position, deathCapsule.transform.position);


		// Distance is capped at 60, so the width runs from -2 up to 58: 100 units away gives 58 by
		// 8, and 10 units gives 8 by 8.
		if (distToFire < 60) {
		} else {
			distToFire=60;
		}
		rectSizeMinus = new Vector2 (distToFire-2, 8);
		evilGauge.GetComponent<RectTransform> ().sizeDelta = rectSizeMinus;

	}


}
