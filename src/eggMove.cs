/*
 * Moves a Rigidbody creature that wanders around its spawn point, follows the DadWalk3 or BoyWalk3
 * character when one comes within 15 units, pauses to slow down, and can lift off or land.
 * NewHeadingRoutine, repeated by InvokeRepeating from Awake, sets the shared mode flags
 * (followDad, followBoy, eating, hovering, run) and targetPosition. FixedUpdate reads those flags
 * every physics step to turn and move the body. OnTriggerEnter overrides them on contact: it kills
 * a player character, gets knocked back by the dog, or is destroyed by a projectile. Both kill
 * paths spawn a hidden, grounded clone at the spawn point that relaunches after 15 seconds. Start
 * must have found DadWalk3 and BoyWalk3, because the routine reads their positions without null
 * checks.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class eggMove : MonoBehaviour {

	/// <summary>
	/// Base forward speed for wandering; while following a character the body moves at three times
	/// this value.
	/// </summary>
	public float speed = 5f;
	private float runSpeed;
	/// <summary>
	/// Current speed of the slowing glide while eating; set back to speed in Start and at the top
	/// of every NewHeadingRoutine call.
	/// </summary>
	public float slowspeed = 5f;
	/// <summary>
	/// Awake fills these three fields from the spawn transform: startingx holds world x, startingy
	/// holds world z, and startinglaunch holds the height that launchFunc climbs back to.
	/// </summary>
	public float startingx;
	public float startingy;
	public float startinglaunch;
	/// <summary>
	/// Seconds between NewHeadingRoutine calls, and the delay passed to every InvokeRepeating in
	/// this class.
	/// </summary>
	public float directionChangeInterval = 5f;
	public float maxHeadingChange = 30f;
	public float headingx;
	public float headingy;
	public bool dieFromArrow;
	/// <summary>
	/// eating makes FixedUpdate glide to a stop unless hovering; waseating marks a pause forced by
	/// lost contact or a dog hit, so the next routine call only reschedules itself before the pause
	/// ends.
	/// </summary>
	private bool eating;
	private bool waseating;
	public bool followDad;
	public bool followBoy;
	public bool dead;
	/// <summary>
	/// Counts routine calls while following; 0 means free to pick a new mode, and reaching 3 forces
	/// a reset.
	/// </summary>
	private int run;
	public GameObject explosionGO;
	private GameObject predator;
	GameObject DadObject;
	GameObject BoyObject;

	public float movementSpeed = 1; //controls how quickly they lerp when turning (eg. slower movement = a bigger circle turn)
	bool hovering;
	/// <summary>
	/// Base slerp factor for turning; an obstacle multiplies it by 4 for one second, and each new
	/// random target sets it back to 0.1.
	/// </summary>
	float turnSpeed = 0.1f;
	/// <summary>
	/// Half-width of the square around the spawn point from which random targets are drawn.
	/// </summary>
	public float maxDistance = 30;
	/// <summary>
	/// When true, launching makes the Rigidbody kinematic so the tween controls it alone, and
	/// landing undoes this.
	/// </summary>
	public bool iskinemat = true;
	public Material deadMaterial;
	Material objMaterial;
	public GameObject SetupObj;
	public AudioSource sfx;

	CharacterController controller;
	float heading;
	Vector3 targetRotation;
	Vector3 targetPosition;
	bool hasObstacle;
	public GameObject lineRenderObj;

	/// <summary>
	/// Runs after Awake, so the character references are set before the routine that Awake
	/// schedules first reads them.
	/// </summary>
	void Start() {
		runSpeed = speed*4;
		slowspeed = speed;
		DadObject = GameObject.Find("DadWalk3");
		BoyObject = GameObject.Find("BoyWalk3");
		predator = GameObject.Find("predator");

		// Keeps the first child's live material so the normal look can be restored after a dog
		// hit; if no deadMaterial is assigned, a hit leaves the look unchanged.
		objMaterial = transform.transform.GetChild(0).GetComponent<Renderer>().material;
		if(deadMaterial == null){
			deadMaterial = transform.transform.GetChild(0).GetComponent<Renderer>().material;
		}
		
		if(!SetupObj && GameObject.Find("SetupObj")){
			SetupObj = GameObject.Find("SetupObj");
		}
	}
	/// <summary>
	/// Captures the spawn point before anything moves. A clone made by Instantiate runs this again
	/// at its own spawn position.
	/// </summary>
	void Awake () {
		startingx = transform.position.x;
		startingy = transform.position.z;

		startinglaunch = transform.position.y;

		controller = GetComponent<CharacterController>();
		// A delay of 0 makes the first heading pick happen right away; OnTriggerEnter cancels and
		// restarts this schedule by name.
		InvokeRepeating("NewHeadingRoutine", 0, directionChangeInterval);
	}

	/// <summary>
	/// Picks one of five modes in priority order: follow Dad, follow Boy, wander (not eating),
	/// coast to a stop (eating on the ground), or keep wandering (eating while hovering).
	/// </summary>
	void FixedUpdate() {

		if(followDad){
			targetPosition = DadObject.transform.position;

			
			Vector3 targetDir = targetPosition - transform.position;
			targetDir = targetDir.normalized;
			Quaternion targetRotation = Quaternion.LookRotation(targetDir);
			// Keeps only the yaw of the look direction and drops its pitch, so the body turns
			// level toward the target.
			Quaternion randomDir = Quaternion.Euler(new Vector3(0,targetRotation.eulerAngles.y, targetRotation.eulerAngles.z*-1));
			// Following turns 20 times faster than wandering; with a 0.02 s step and movementSpeed
			// 1, the factor is 0.04 per step instead of 0.002.
			transform.rotation = Quaternion.Slerp(transform.rotation,randomDir,Time.deltaTime * turnSpeed*20*movementSpeed);

			Vector3 forward = transform.TransformDirection(Vector3.forward);
			GetComponent<Rigidbody>().MovePosition(transform.position + forward*speed*3 * Time.deltaTime);

			// eulerAngles.x lies in 0–360, so this catches a pitch over 45 degrees down or over 40
			// degrees up (320 = -40). For example, x = 90 snaps upright with a 90-degree yaw turn,
			// while x = 350 is left alone.
			if(transform.eulerAngles.x > 45){
				if(transform.eulerAngles.x < 320){
					transform.eulerAngles = new Vector3(0,transform.eulerAngles.y+90,0);
				}

			}

		}else if(followBoy){
			targetPosition = BoyObject.transform.position;

			
			Vector3 targetDir = targetPosition - transform.position;
			targetDir = targetDir.normalized;
			Quaternion targetRotation = Quaternion.LookRotation(targetDir);
			Quaternion randomDir = Quaternion.Euler(new Vector3(0,targetRotation.eulerAngles.y, targetRotation.eulerAngles.z*-1));
			transform.rotation = Quaternion.Slerp(transform.rotation,randomDir,Time.deltaTime * turnSpeed*20*movementSpeed);

			Vector3 forward = transform.TransformDirection(Vector3.forward);
			GetComponent<Rigidbody>().MovePosition(transform.position + forward*speed*3 * Time.deltaTime);
			if(transform.eulerAngles.x > 45){
				if(transform.eulerAngles.x < 320){
					transform.eulerAngles = new Vector3(0,transform.eulerAngles.y+90,0);
				}

			}

		}else if(!eating){
			// Wander mode steers toward the last targetPosition set by the routine, an obstacle or
			// a hit.
			Vector3 targetDir = targetPosition - transform.position;
			targetDir = targetDir.normalized;
			Quaternion targetRotation = Quaternion.LookRotation(targetDir);
			Quaternion randomDir = Quaternion.Euler(new Vector3(0,targetRotation.eulerAngles.y, targetRotation.eulerAngles.z*-1));
			transform.rotation = Quaternion.Slerp(transform.rotation,randomDir,Time.deltaTime * turnSpeed*movementSpeed);

			Vector3 forward = transform.TransformDirection(Vector3.forward);
			GetComponent<Rigidbody>().MovePosition(transform.position + forward*speed * Time.deltaTime);

			if(transform.eulerAngles.x > 45){
				if(transform.eulerAngles.x < 320){
					transform.eulerAngles = new Vector3(0,transform.eulerAngles.y+90,0);
				}

			}

		}else if(!hovering){
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			// Each step keeps 96% of the speed at a 0.02 s step, so the glide fades out without
			// reversing.
			slowspeed = Mathf.Lerp(slowspeed, 0f, 2 * Time.deltaTime);
			GetComponent<Rigidbody>().MovePosition(transform.position + forward*slowspeed* Time.deltaTime);	
		}else{
			Vector3 targetDir = targetPosition - transform.position;
			targetDir = targetDir.normalized;
			Quaternion targetRotation = Quaternion.LookRotation(targetDir);
			Quaternion randomDir = Quaternion.Euler(new Vector3(0,targetRotation.eulerAngles.y, targetRotation.eulerAngles.z*-1));
			transform.rotation = Quaternion.Slerp(transform.rotation,randomDir,Time.deltaTime * turnSpeed*movementSpeed);

			Vector3 forward = transform.TransformDirection(Vector3.forward);
			GetComponent<Rigidbody>().MovePosition(transform.position + forward*speed * Time.deltaTime);

			if(transform.eulerAngles.x > 45){
				if(transform.eulerAngles.x < 320){
					transform.eulerAngles = new Vector3(0,transform.eulerAngles.y+90,0);
				}

			}
		}

	}

	/// <summary>
	/// Coroutine form of the same repeating heading pick.
	/// </summary>
	IEnumerator NewHeading () {
		while (true) {
			NewHeadingRoutine();
			yield return new WaitForSeconds (directionChangeInterval);
		}
	}

	/// <summary>
	/// Runs once per interval and advances the mode state machine. It can also schedule a takeoff
	/// or landing, but only for arrow-killable bodies that are not dead.
	/// </summary>
	public void NewHeadingRoutine() {
		slowspeed = speed;
		if(dieFromArrow && !dead){
			if(hovering){
				// Range(0,10) gives 0–9, so r > 2 gives a 70% chance to land while hovering, and r
				// < 2 below gives a 20% chance to take off.
				int r = Random.Range(0, 10);
				if(r>2){
					Invoke("landFunc",5);

				}

			}else{
				int r = Random.Range(0, 10);
				if(r<2){
					Invoke("launchFunc",.1f);

				}
			}
			
		}

		if(run == 0) {
			// 10% chance of starting a pause; a pause already set by a hit or lost contact also
			// goes through the eating branch below.
			if(Random.Range(0, 10) < 1){
					eating = true;
				}
				if(!eating){
					float BoyDist = Vector3.Distance(BoyObject.transform.position, transform.position);
					float DadDist = Vector3.Distance(DadObject.transform.position, transform.position);

						// Boy is checked first, so when both characters are within 15 units the
						// Boy is followed. The dog is then told to chase this transform and its
						// other target images are hidden.
						if(BoyDist < 15){
							if(hovering){
								Invoke("landFunc", .1f);
							}
							followBoy = true;

							run = 1;

							GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
							GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
							GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
							GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
							GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
							GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
							GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
							GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
							GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run"); 

						}else if(DadDist < 15){
							if(hovering){
								Invoke("landFunc", .1f);
							}
							followDad = true;
							// A Dad follow always lands, whether or not the body was hovering.
							Invoke("landFunc", .1f);
							run = 1;

							GameObject.Find("dog_01").GetComponent<dogMove>().target = transform;
							GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = true;
							GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = false;
							GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
							GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;
							GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
							GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
							GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
							GameObject.Find("dog_01").GetComponent<Animation>().CrossFade("run"); 

						}else{

							// Picks a target in the spawn square, for example startingx 100 and
							// maxDistance 30 gives an x from 70 to 130; height stays at the
							// current y.
							float xMin = startingx - maxDistance;
							float xMax = startingx + maxDistance;
							headingx = Random.Range(xMin, xMax);
							float zMin = startingy - maxDistance;
							float zMax = startingy + maxDistance;
							headingy = Random.Range(zMin, zMax);
							targetPosition = new Vector3(headingx, transform.position.y, headingy);
							turnSpeed = 0.1f;
						}

				}else{
					// First call after a forced pause: restarting with a 1 s delay makes the call
					// that clears eating come one second later.
					if(waseating){
						CancelInvoke("NewHeadingRoutine");
						InvokeRepeating("NewHeadingRoutine", 1f, directionChangeInterval);
						waseating = false;
					}else{
						eating = false;
						transform.transform.GetChild(0).GetComponent<Renderer>().material = objMaterial;
						float xMin = startingx - maxDistance;
						float xMax = startingx + maxDistance;
						headingx = Random.Range(xMin, xMax);
						float zMin = startingy - maxDistance;
						float zMax = startingy + maxDistance;
						headingy = Random.Range(zMin, zMax);

						targetPosition = new Vector3(headingx, transform.position.y, headingy);
						turnSpeed = 0.1f;
					}
				}

		}else if (run <3) {//constantly make sure they are where they should be and they will stop and eat
			// Starting from run = 1, the next two calls raise it to 2 and 3, and the third call
			// resets, so a follow lasts at most three intervals unless contact is lost first.
			run = run + 1;

			float BoyDist = Vector3.Distance(BoyObject.transform.position, transform.position);
			float DadDist = Vector3.Distance(DadObject.transform.position, transform.position);

			// Losing the followed character beyond 15 units triggers a forced pause and a new
			// wander target.
			if(followBoy && BoyDist > 15){


				followBoy = false;

				eating = true;
				waseating = true;
				run = 0;
				float xMin = startingx - maxDistance;
				float xMax = startingx + maxDistance;
				headingx = Random.Range(xMin, xMax);
				float zMin = startingy - maxDistance;
				float zMax = startingy + maxDistance;
				headingy = Random.Range(zMin, zMax);

				targetPosition = new Vector3(headingx, transform.position.y, headingy);
				turnSpeed = 0.1f;

			}else if(followDad && DadDist > 15){
				followDad = false;

				
				eating = true;
				waseating = true;
				run = 0;
				float xMin = startingx - maxDistance;
				float xMax = startingx + maxDistance;
				headingx = Random.Range(xMin, xMax);
				float zMin = startingy - maxDistance;
				float zMax = startingy + maxDistance;
				headingy = Random.Range(zMin, zMax);
				
				targetPosition = new Vector3(headingx, transform.position.y, headingy);
				turnSpeed = 0.1f;
			}

		}else{
			// Follow time is used up: all modes are cleared and a new target is picked.
			run = 0;
			eating = false;
			followBoy = false;
			followDad = false;
			float xMin = startingx - maxDistance;
			float xMax = startingx + maxDistance;
			headingx = Random.Range(xMin, xMax);
			float zMin = startingy - maxDistance;
			float zMax = startingy + maxDistance;
			headingy = Random.Range(zMin, zMax);
			
			targetPosition = new Vector3(headingx, transform.position.y, headingy);
			turnSpeed = 0.1f;

		}
	}

	/// <summary>
	/// Handles contacts in order: obstruction, then a living player character, dog, projectile and
	/// pethorse. Only the first of the last four that matches is handled.
	/// </summary>
	void OnTriggerEnter(Collider col) {
		if(col.transform.CompareTag("obstruction")){
		
			if(hasObstacle == false){
				hasObstacle = true;
				
				// Random.Range(1,3) returns 1 or 2, sending the body 5 units to its right or left.
				int dir = Random.Range(1, 3);
				if(dir == 1){
					targetPosition = transform.position + transform.right*5;
				}else{
					targetPosition = transform.position + transform.right*-5;
				}
				// hasObstacle blocks repeat hits, so only one quadrupling is in effect until
				// obstructionFunc divides it back a second later.
				turnSpeed = turnSpeed*4;
				Invoke("obstructionFunc", 1);
			}
		}
		// Matches by root name, so any child collider of a character counts, but only while that
		// character's controller is not already deactivated.
		if((col.transform.root.name == "DadWalk3" && !DadObject.GetComponent<ThidPersonExampleController>().deactivated) || (col.transform.root.name == "BoyWalk3" && !BoyObject.GetComponent<ThidPersonExampleController>().deactivated)){
			// The death screen sequence runs only while the HUD canvas is still showing and a
			// SetupObj is known.
			if (GameObject.Find("Canvas").GetComponent<Canvas>().enabled == true && SetupObj) {
				GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
				
				SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
				GameObject.Find("Button").GetComponent<hudBtns>().dead = true;
				GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot( GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX);
				GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
				GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1f,3.0f,false);
				GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = col.transform.root.gameObject;
				// deathCanvas gets the killed character's root and calls resurrect after 3
				// seconds, as long as its overlay fade.
				GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect",3);
				bool s = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
				// Slow motion is switched off through the same button toggle the HUD uses.
				if(s){
					GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();	
				}

			}
			if(GetComponent<iTween>()){
				GetComponent<iTween>().enabled = false;
				Destroy(GetComponent<iTween>());
			}
			GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = false;
			GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = true;
			GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
			GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;

			if(col.transform.root.name == "DadWalk3"){
				DadObject.GetComponent<ThidPersonExampleController>().deactivated = true;
				// During an attack, dive or roll the death clip is queued to play after it;
				// otherwise it cuts in right away.
				if(DadObject.GetComponent<Animation>().IsPlaying("Armatureattack") || 
				   DadObject.GetComponent<Animation>().IsPlaying("dive") || DadObject.GetComponent<Animation>().IsPlaying("roll") ){
					
					DadObject.GetComponent<Animation>().PlayQueued("death");

				}else{
					DadObject.GetComponent<Animation>().Play("death");
				}
			}else if(col.transform.root.name == "BoyWalk3"){
				GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
				GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
			}

			CancelInvoke("NewHeadingRoutine");
			
			dead = true;

			// Respawns 60 units above the current height at the spawn x/z. Awake on the clone
			// records this raised height, so the original launch height is copied over it next.
			Vector3 newVect = new Vector3(startingx, transform.position.y+60, startingy);
			GameObject go = Object.Instantiate(gameObject,newVect, transform.rotation);
			go.GetComponent<eggMove>().startinglaunch = startinglaunch;
			
			// The clone starts dead, so its routine skips takeoff and landing rolls until
			// launchFunc, 15 seconds later, sets dead to false and lifts it to startinglaunch.
			go.GetComponent<eggMove>().dead = true;
			go.GetComponent<eggMove>().followDad = false;
			go.GetComponent<eggMove>().followBoy = false;
			go.GetComponent<Rigidbody>().useGravity = false;
			go.GetComponent<eggMove>().Invoke("launchFunc",15);
			
			
			// Unparenting keeps the explosion alive when this object is destroyed 5 seconds later.
			if(explosionGO){
				explosionGO.SetActive(true);               
				explosionGO.transform.SetParent(null);
			}
			if(sfx){
				sfx.Stop();
			}
			// Hides the body, removes its model child and collider so it cannot trigger again,
			// then destroys it after 5 seconds.
			gameObject.GetComponent<Renderer>().enabled = false;
			Destroy(transform.transform.GetChild(0).gameObject);

			Destroy(GetComponent<CapsuleCollider>());
			Invoke("destroyAfterTime2",5);
			
		}else if(col.transform.CompareTag("dog") && dieFromArrow == true){
			if(dead){

			}else{
				// Knockback direction is built from the dog's forward vector and scaled by -500,
				// plus an upward push and a spin.
				Vector3 relPositionDog = col.transform.TransformDirection(col.transform.forward.normalized);
				relPositionDog = Vector3.Cross(relPositionDog,col.transform.forward.normalized);

				GetComponent<Rigidbody>().AddForce(relPositionDog*-500);
				GetComponent<Rigidbody>().AddForce(Vector3.up*350);
				GetComponent<Rigidbody>().AddTorque(100f,100f, 100f);

				run = 0;
				eating = true;
				waseating = true;

				followBoy = false;
				followDad = false;

				// Shows the hit material; the routine restarts after 5 seconds, and the forced
				// pause then restores objMaterial one call plus 1 s later.
				transform.transform.GetChild(0).GetComponent<Renderer>().material = deadMaterial;
				CancelInvoke("NewHeadingRoutine");
				InvokeRepeating("NewHeadingRoutine", 5, directionChangeInterval);
			}

		}else if(col.transform.CompareTag("projectile") && dieFromArrow == true && dead == false) {
			// Set first so a second projectile in the same contact burst is ignored.
			dead = true;

		    Destroy(col.gameObject);


			if(GetComponent<iTween>()){
				GetComponent<iTween>().enabled = false;
				Destroy(GetComponent<iTween>());
			}
			GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = false;
			GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = true;
			GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
			GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;

			CancelInvoke("NewHeadingRoutine");
			
		    // Spawns a copy of the explosion, so the prefab reference itself stays untouched.
		    if(explosionGO){
		      GameObject go = Object.Instantiate(explosionGO, explosionGO.transform.position, explosionGO.transform.rotation);
		      go.transform.SetParent(null);
		      go.SetActive(true);
		    }
			if(sfx){
				sfx.Stop();
			}
			
			// Removes every iTween component, not only the first one, so none keeps moving the
			// wreck.
			Behaviour[] tweenList = GetComponents<iTween>();
			
			foreach (iTween comp in tweenList)
			{
				comp.StopAllCoroutines();
				comp.enabled = false;
				Destroy(comp);
			}
			// The short delay lets this contact finish before the body becomes a falling wreck.
			Invoke("destroyAfterTime",.1f);
			
			
		}else if(col.transform.root.CompareTag("pethorse")){
			// Stops following and draws new heading values in the spawn square.
			followDad = false;
			followBoy = false;
			float xMin = startingx - maxDistance;
			float xMax = startingx + maxDistance;
			headingx = Random.Range(xMin, xMax);
			float zMin = startingy - maxDistance;
			float zMax = startingy + maxDistance;
			headingy = Random.Range(zMin, zMax);
		}
		
	}
	/// <summary>
	/// Rises to startinglaunch over 5 seconds and levels out to pure yaw, with gravity off so the
	/// tween is not pulled down.
	/// </summary>
	void launchFunc (){
		hovering = true;
		dead = false;

		GetComponent<Rigidbody>().useGravity = false;
		if(iskinemat){
			GetComponent<Rigidbody>().isKinematic = true;
		}
		LeanTween.move(gameObject, new Vector3(transform.position.x, startinglaunch, transform.position.z), 5).setEaseInOutCubic() ;
		LeanTween.rotateLocal(gameObject, new Vector3(0,transform.eulerAngles.y, 0), 5).setEaseInOutCubic() ;

	}
	/// <summary>
	/// Hands the body back to physics by turning gravity on and, if iskinemat, clearing kinematic.
	/// </summary>
	void landFunc (){

		hovering = false;
		GetComponent<Rigidbody>().useGravity = true;
		if(iskinemat){
			GetComponent<Rigidbody>().isKinematic = false;
		}
	}
	/// <summary>
	/// Undoes the fourfold turn boost and allows the next obstruction to be handled.
	/// </summary>
	void obstructionFunc (){
		
		turnSpeed = turnSpeed/4;
		hasObstacle = false;
	}
	/// <summary>
	/// Spawns the respawn clone as in the player-contact path, then frees this body to tumble under
	/// gravity with no constraints.
	/// </summary>
	void destroyAfterTime () {
		Vector3 newVect = new Vector3(startingx, transform.position.y+60, startingy);
		GameObject go = Object.Instantiate(gameObject,newVect, transform.rotation);
		go.GetComponent<eggMove>().startinglaunch = startinglaunch;
		
		go.GetComponent<eggMove>().dead = true;
		go.GetComponent<eggMove>().followDad = false;
		go.GetComponent<eggMove>().followBoy = false;
		go.GetComponent<Rigidbody>().useGravity = false;
		go.GetComponent<eggMove>().Invoke("launchFunc",15);
		hovering = false;
		GetComponent<Rigidbody>().useGravity = true;
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		if(iskinemat){
			GetComponent<Rigidbody>().isKinematic = false;
		}

		if(lineRenderObj){
			lineRenderObj.GetComponent<LineRenderer>().enabled = false;	
		}

		// Removing only this script leaves the wreck in the scene with no more steering or routine
		// calls.
		Destroy(GetComponent<eggMove>());
	}
	/// <summary>
	/// Called 5 seconds after a player contact to remove the hidden body.
	/// </summary>
	void destroyAfterTime2 () {
		Destroy(gameObject);
	}

}
