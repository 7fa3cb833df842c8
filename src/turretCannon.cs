/*
 * Tracks the player while a Player-rooted collider is inside the trigger, aiming at DadWalk3 and
 * firing a projectile every second. Every 8 seconds, checkDadIn tests whether DadWalk3 still
 * overlaps the sphere collider. Leaving or failing that test stops the firing, hides the aiming
 * line and tweens the turret back to its starting local yaw.
 */
using UnityEngine;

#pragma warning disable 618
public class turretCannon : MonoBehaviour
{
	public float velo = 33f;
	private bool dadin;
	private bool movingY;
	private GameObject boyObject;
	private GameObject dadObject;
	public GameObject arrowGO;
	public GameObject lineRenderGO;
	private float startingy;
	private float startingRoty;
	public bool lockedTween;

	private void Start()
	{
		this.boyObject = GameObject.Find("DadWalk3");
		this.startingy = base.transform.position.y;
		this.startingRoty = base.transform.localEulerAngles.y;
		
		// The line-renderer child also marks where projectiles spawn, so startShooting needs it.
		if (base.gameObject.transform.GetChild(0).GetComponent<LineRenderer>())
		{
			this.lineRenderGO = base.gameObject.transform.GetChild(0).gameObject;
			this.lineRenderGO.GetComponent<LineRenderer>().enabled = false;
		}
	}

	private void Update()
	{
		if (this.dadin)
		{
			float num = Vector3.Angle(boyObject.transform.position, base.transform.position);
			if (num > 0f)
			{
				Vector3 forward_ = (boyObject.transform.position - base.transform.position).normalized;
				Quaternion quaternion = Quaternion.LookRotation(forward_);
				Quaternion b = Quaternion.Euler(new Vector3(quaternion.eulerAngles.x, quaternion.eulerAngles.y, quaternion.eulerAngles.z));
				// Slerp by 15*deltaTime turns about a quarter of the remaining angle per frame at
				// 60 fps.
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, b, Time.deltaTime * 15f);
			}
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		// The dadin check keeps repeated entries from stacking more InvokeRepeating schedules.
		if (col.transform.root.CompareTag("Player") && !this.dadin)
		{
			this.dadin = true;
			base.InvokeRepeating("startShooting", 1, 1);
			base.InvokeRepeating("checkDadIn", 1f, 8f);
			if (this.lineRenderGO)
			{
				this.lineRenderGO.GetComponent<LineRenderer>().enabled = true;
			}
		}
	}

	private void OnTriggerExit(Collider col)
	{
		if (col.transform.root.CompareTag("Player"))
		{
			this.dadin = false;
			base.CancelInvoke("startShooting");
			if (this.lineRenderGO)
			{
				this.lineRenderGO.GetComponent<LineRenderer>().enabled = false;
			}
			iTween.RotateTo(base.gameObject, 
			iTween.Hash("x", 0, "y", this.startingRoty, "z",
			     0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", 0.1, "time", 1));
		}
	}

	private void startShooting()
	{
		GameObject gameObject = Object.Instantiate(this.arrowGO, this.lineRenderGO.transform.position, this.arrowGO.transform.rotation);
		gameObject.transform.SetParent(null);
		gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
		gameObject.transform.LookAt(this.boyObject.transform);
		// The force is forward plus forward*velo, so velo 33 gives 34 units along the aim
		// direction.
		gameObject.GetComponent<Rigidbody>().AddForce(gameObject.transform.forward + gameObject.transform.forward * this.velo);
		gameObject.name = "grenadeBomb";
		gameObject.GetComponent<granadeCannon>().Invoke("startdestroy", 5f);
		if (base.GetComponent<AudioSource>())
		{
			base.GetComponent<AudioSource>().Play();
		}
	}

	private void checkDadIn()
	{
		// DadWalk3's collider bounds must still intersect this object's SphereCollider bounds to
		// keep shooting.
		if (this.boyObject.GetComponent<Collider>().bounds.Intersects(base.GetComponent<SphereCollider>().bounds))
		{
			return;
		}
		this.dadin = false;
		base.CancelInvoke("checkDadIn");
		base.CancelInvoke("startShooting");
		if (this.lineRenderGO)
		{
				this.lineRenderGO.GetComponent<LineRenderer>().enabled = false;
		}
		iTween.RotateTo(base.gameObject, 
		iTween.Hash("x", 0, "y", this.startingRoty, "z",
		     0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", 0.1, "time", 1));
	}
}
