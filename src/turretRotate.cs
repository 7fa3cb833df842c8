/*
 * A turret that wakes when a root tagged Player enters its trigger. It then turns toward that root
 * each frame and shoots arrows or grenades every shootRate seconds, rising one unit while the
 * target is inside. Rising and lowering chain through iTween oncomplete callbacks (allUp,
 * allDown), with movingY marking a rise still in progress. An aggressive turret on a tripodMove
 * root also makes the tripod run at the player for eight seconds. waitToshoot lets other code
 * pause shooting for five seconds.
 */
using UnityEngine;

public class turretRotate : MonoBehaviour
{

	/// <summary>
	/// True while a Player root is inside the trigger. It gates aiming in Update and blocks a
	/// second entry from starting another shooting loop.
	/// </summary>
	bool dadin;
	bool movingY;
	GameObject boyObject;
	GameObject dadObject;
	public GameObject arrowGO;
	public GameObject lineRenderGO;

	float startingy;
	float startingRoty;

	public bool grenade;
	public bool lockedTween;
	public bool aggresive;

	public float velo = 33f;
	public float shootRate = 1f;
	public bool cantAttack;
	public bool multi;
	GameObject sfxGO;

	// Use this for initialization
	void Start ()
	{
		// This starting target is replaced by the entering Player root in OnTriggerEnter.
		boyObject = GameObject.Find ("DadWalk3");
		sfxGO = GameObject.Find ("sfxObj");
		// The resting height and yaw are captured here; the tweens return to them and rise to
		// startingy + 1.
		startingy = transform.position.y;
		startingRoty = transform.localEulerAngles.y;
		// The first child must exist. If it holds a LineRenderer, that child becomes lineRenderGO,
		// replacing any assigned value, and is hidden until a player enters.
		if (gameObject.transform.GetChild (0).GetComponent<LineRenderer> ()) {
			lineRenderGO = gameObject.transform.GetChild (0).gameObject;
			lineRenderGO.GetComponent<LineRenderer> ().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (dadin) {
			// The angle is taken between the two position vectors measured from the world origin.
			float angle = Vector3.Angle (boyObject.transform.position, transform.position);
			
			if (angle > 0f) {
				Vector3 dir = (boyObject.transform.position - transform.position).normalized;
				Quaternion lookRot = Quaternion.LookRotation (dir);
				Quaternion lookEuler = Quaternion.Euler (new Vector3 (lookRot.eulerAngles.x, lookRot.eulerAngles.y, lookRot.eulerAngles.z));
				// A Slerp factor of deltaTime * 15 gives about 0.25 of the remaining turn per
				// frame at 60 fps, so the aim eases in rather than snapping.
				transform.rotation = Quaternion.Slerp (transform.rotation, lookEuler, (Time.deltaTime * 15f));						
			}
		}
	}

	void OnTriggerEnter (Collider col)
	{

		if (col.transform.root.CompareTag ("Player") && !dadin) {
			dadin = true;
			boyObject = col.transform.root.gameObject;

			if (lineRenderGO && lineRenderGO.GetComponent<LineRenderer> ()) {	
				lineRenderGO.GetComponent<LineRenderer> ().enabled = true;
			}

			if (aggresive && transform.root.GetComponent<tripodMove> ()) {
				transform.root.GetComponent<tripodMove> ().attackDad = true;
				transform.root.GetComponent<tripodMove> ().tripodRun ();
				Invoke ("stopAttack", 8f);
			}

			// The first shot comes after shootRate seconds. With shootRate = 1 the turret fires at
			// 1 s, 2 s, 3 s and so on until OnTriggerExit cancels it.
			InvokeRepeating ("startShooting", shootRate, shootRate);
			// A rise already under way is not restarted. lockedTween keeps the turret at its own
			// height.
			if (!movingY && !lockedTween) {
				movingY = true;
				iTween.MoveTo (gameObject, iTween.Hash ("y", (startingy + 1), "time", 1, "easeType", "easeinoutcubic", "loopType", "none", "oncomplete", "allUp"));
			}
		}
	}

	void OnTriggerExit (Collider col)
	{
		if (col.transform.root.CompareTag ("Player")) {
			dadin = false;
			if (lineRenderGO && lineRenderGO.GetComponent<LineRenderer> ()) {	
				lineRenderGO.GetComponent<LineRenderer> ().enabled = false;
			}
			CancelInvoke ("startShooting");

			// While a rise is still running, lowering is left to allUp, which checks dadin when
			// the rise finishes.
			if (!movingY) {
				if (!lockedTween) {
					iTween.MoveTo (gameObject, iTween.Hash ("y", (startingy), "time", 1, "easeType", "easeinoutcubic", "loopType", "none", "oncomplete", "allDown"));
				}
				iTween.RotateTo (gameObject, iTween.Hash ("x", 0, "y", startingRoty, "z", 0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1));
				
			}
		}
	}

	void allUp ()
	{
		// Each finished tween checks dadin again. A player who left during the rise makes the
		// turret lower, and one who returned during the lowering makes it rise again.
		movingY = false;
		if (lineRenderGO) {
			lineRenderGO.GetComponent<LineRenderer> ().enabled = true;
		}
		
		if (!dadin) {
			if (!lockedTween) {
				iTween.MoveTo (gameObject, iTween.Hash ("y", (startingy), "time", 1, "easeType", "easeinoutcubic", "loopType", "none", "oncomplete", "allDown"));
			}

			iTween.RotateTo (gameObject, iTween.Hash ("x", 0, "y", startingRoty, "z", 0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1));
			
		}
	}

	void allDown ()
	{
		if (lineRenderGO) {
			lineRenderGO.GetComponent<LineRenderer> ().enabled = false;
		}

		movingY = false;
		if (dadin && !lockedTween) {
			iTween.MoveTo (gameObject, iTween.Hash ("y", (startingy + 1), "time", 1, "easeType", "easeinoutcubic", "loopType", "none", "oncomplete", "allUp"));
		} 
	}

	void startShooting ()
	{
		if (!cantAttack) {
			if (grenade) {
				GameObject arrowSpawn = Instantiate (arrowGO, transform.position + new Vector3 (0, 5f, 0), arrowGO.transform.rotation);
				arrowSpawn.transform.SetParent (null);

				arrowSpawn.transform.localScale = new Vector3 (1f, 1f, 1f);
				float theta = 0;
				float dist = Vector3.Distance (boyObject.transform.position, arrowSpawn.transform.position);
				// The force below is forward twice plus up scaled by dist * velo. For example,
				// dist 10 and velo 33 push up by 330 units of force.
				theta = 0.5f * Mathf.Asin (dist * 9.8f / velo / velo);
				arrowSpawn.transform.LookAt (boyObject.transform);
				arrowSpawn.GetComponent<Rigidbody> ().AddForce (arrowSpawn.transform.forward + arrowSpawn.transform.forward + arrowSpawn.transform.up * (dist * velo)); 
				arrowSpawn.name = "grenade";	
				// The grenade is told to run startdestroy five seconds after launch.
				arrowSpawn.GetComponent<grenadeTrigger> ().Invoke ("startdestroy", 5f);				
			} else {
				GameObject arrowSpawn = Instantiate (arrowGO, arrowGO.transform.position, arrowGO.transform.rotation);
				arrowSpawn.transform.SetParent (null);
				arrowSpawn.transform.localScale = new Vector3 (.3f, .3f, .3f);
				arrowSpawn.GetComponent<BoxCollider> ().enabled = true;
				arrowSpawn.GetComponent<turretArrow> ().enabled = true;
				arrowSpawn.GetComponent<turretArrow> ().triggerON = true;
				arrowSpawn.GetComponent<turretArrow> ().turretShoot = gameObject;
				arrowSpawn.GetComponent<TrailRenderer> ().enabled = true;
				arrowSpawn.name = "turretArrows";
				arrowSpawn.tag = "seeker";
				arrowSpawn.GetComponent<turretArrow> ().startdestroy ();
				// The shared sound manager's turretArrow clip is played if it is set. Otherwise
				// the arrow's own AudioSource plays, if it has one.
				if (sfxGO.GetComponent<soundManager> ().turretArrow) {
					sfxGO.GetComponent<AudioSource> ().PlayOneShot (sfxGO.GetComponent<soundManager> ().turretArrow);
				} else if (arrowSpawn.GetComponent<AudioSource> ()) {
					arrowSpawn.GetComponent<AudioSource> ().Play ();
				}

				if (multi) {
					// With int arguments, Random.Range returns an integer from 2 to 6. The two
					// extra arrows are tilted that many degrees in opposite directions on each
					// axis.
					float rando = Random.Range(2,7);
					GameObject arrowSpawn2 = Instantiate (arrowGO, arrowGO.transform.position, arrowGO.transform.rotation);
					arrowSpawn2.transform.SetParent(null);
					arrowSpawn2.transform.rotation = Quaternion.Euler(new Vector3(arrowSpawn2.transform.rotation.eulerAngles.x+rando,arrowSpawn2.transform.rotation.eulerAngles.y+rando,arrowSpawn2.transform.rotation.eulerAngles.z-rando));
					arrowSpawn2.transform.localScale = new Vector3 (.3f, .3f, .3f);
					arrowSpawn2.GetComponent<BoxCollider> ().enabled = true;
					arrowSpawn2.GetComponent<turretArrow> ().enabled = true;
					arrowSpawn2.GetComponent<turretArrow> ().triggerON = true;
					arrowSpawn2.GetComponent<turretArrow> ().turretShoot = gameObject;
					arrowSpawn2.GetComponent<TrailRenderer> ().enabled = true;
					arrowSpawn2.name = "turretArrows";
					arrowSpawn2.tag = "seeker";
					arrowSpawn2.GetComponent<turretArrow> ().startdestroy ();

					float rando2 = Random.Range(2,7);
					GameObject arrowSpawn3 = Instantiate (arrowGO, arrowGO.transform.position, arrowGO.transform.rotation);
					arrowSpawn3.transform.SetParent(null);
					arrowSpawn3.transform.rotation = Quaternion.Euler(new Vector3(arrowSpawn3.transform.rotation.eulerAngles.x-rando2,arrowSpawn3.transform.rotation.eulerAngles.y-rando2,arrowSpawn3.transform.rotation.eulerAngles.z+rando2));
					arrowSpawn3.transform.localScale = new Vector3 (.3f, .3f, .3f);
					arrowSpawn3.GetComponent<BoxCollider> ().enabled = true;
					arrowSpawn3.GetComponent<turretArrow> ().enabled = true;
					arrowSpawn3.GetComponent<turretArrow> ().triggerON = true;
					arrowSpawn3.GetComponent<turretArrow> ().turretShoot = gameObject;
					arrowSpawn3.GetComponent<TrailRenderer> ().enabled = true;
					arrowSpawn3.name = "turretArrows";
					arrowSpawn3.tag = "seeker";
					arrowSpawn3.GetComponent<turretArrow> ().startdestroy ();

				}
			}
		}
	}

	void stopAttack ()
	{
		// attackDad is only cleared if the player is still inside after the eight seconds.
		if (aggresive && dadin) {
						if (transform.root.GetComponent<tripodMove> ()) {
								transform.root.GetComponent<tripodMove> ().attackDad = false;
						}
				}
	}

	/// <summary>
	/// Each call schedules its own canshoot, so the earliest pending one re-enables shooting five
	/// seconds after the first call.
	/// </summary>
	public void  waitToshoot(){
		cantAttack = true;
		Invoke("canshoot",5f);
	}

	void  canshoot(){
		cantAttack = false;
	}
}
