/*
 * Moves a turret projectile each frame and decides in OnTriggerEnter what a hit does. A seeking
 * projectile glides toward dad; otherwise it travels along a fixed local direction. Hitting
 * DadWalk3, the pet horse or another Player-tagged object pins the projectile to the victim and,
 * once, runs the death sequence through hudBtns, the death overlay and the firing turret. During
 * an attack, the projectile is turned back instead and homes on turretShoot, disabling the turret
 * it strikes. The flags moving, triggerON and SelfSeeker carry state between Update and the
 * trigger handler, and startdestroy sets the projectile's lifetime.
 */
using UnityEngine;
using UnityEngine.UI;

#pragma warning disable 618
public class turretArrow : MonoBehaviour
{
	/// <summary>
	/// Travel direction used by Translate, which works in local space, so it follows the
	/// projectile's own rotation.
	/// </summary>
	private Vector3 arrow;
	/// <summary>
	/// Trigger contacts are handled only while this is true; it is cleared once the projectile
	/// sticks to something so later overlaps are ignored.
	/// </summary>
	public bool triggerON;
	public GameObject SetupObj;
	public bool xMove;
	public bool seeker;
	public GameObject dad;
	public GameObject turretShoot;
	/// <summary>
	/// Set when the player deflects the projectile; from then on Update pulls it toward turretShoot
	/// regardless of moving.
	/// </summary>
	public bool SelfSeeker;
	public float SeekerSpeed = 5f;
	public float NonSeekerSpeed = 10f;
	private bool moving = true;

	/// <summary>
	/// Root object DadWalk3, cached in Start; compared against collider roots to recognise hits on
	/// that character.
	/// </summary>
	private GameObject boundy;
	/// <summary>
	/// Particle prefab taken from the boyrest on "tent", spawned above a victim on a lethal hit.
	/// </summary>
	private GameObject zzz;

	private void Start()
	{
		boundy = GameObject.Find("DadWalk3");
		
		// NonSeekerSpeed 10 gives 20 units/s along local up with (0,2,0), or 10 units/s along
		// local forward when xMove is set.
		if (!this.xMove)
		{
			this.arrow = new Vector3(0f, 2f, 0f);
		}
		else
		{
			this.arrow = Vector3.forward;
		}
		
		if (this.SetupObj == null && GameObject.Find("SetupObj") != null)
		{
			this.SetupObj = GameObject.Find("SetupObj");
		}
		
		this.zzz = GameObject.Find("tent").GetComponent<boyrest>().ZZZ;
	}

	/// <summary>
	/// Stops homing after 4 s and removes the projectile after 10 s, even if it never hits
	/// anything.
	/// </summary>
	public void startdestroy()
	{
		base.Invoke("destroythisArrow", 10f);
		base.Invoke("stopSeek", 4f);
	}

	private void Update()
	{
		if (this.moving)
		{
			if (this.seeker)
			{
				// Lerp by deltaTime*speed moves a fraction of the remaining gap each frame: at 60
				// fps and speed 5 that is about 8%, so the projectile slows as it closes in.
				base.transform.position = Vector3.Lerp(base.transform.position, this.dad.transform.position, Time.deltaTime * this.SeekerSpeed);
			}
			else
			{
				base.gameObject.transform.Translate(this.arrow * Time.deltaTime * this.NonSeekerSpeed);
			}
		}
		// Runs even when moving is false, because deflection stops normal movement and hands
		// control to this return flight.
		if (this.SelfSeeker)
		{
			base.transform.position = Vector3.Lerp(base.transform.position, this.turretShoot.transform.position, Time.deltaTime * 5f);
		}
	}

	private void OnTriggerEnter(Collider col)
	{
		if (this.triggerON == true)
		{
			// The branches form one else-if chain, so each contact takes at most one of them; the
			// turret check at the end is separate and runs after it.
			if (col.gameObject.transform.root.gameObject == boundy && !this.SelfSeeker && !GameObject.Find("Button").GetComponent<hudBtns>().dead)
			{
				// Without SetupObj a hit on DadWalk3 does nothing.
				if (this.SetupObj)
				{
					if (GameObject.Find("Button").GetComponent<hudBtns>().attack)
					{
						// Deflection: the projectile stops, switches to layer 7 and later flies
						// back to turretShoot.
						this.SelfSeeker = true;
						this.moving = false;
						base.gameObject.layer = 7;
					}
					else
					{
						if (!boundy.GetComponent<ThidPersonExampleController>().deactivated)
						{
							if (GameObject.Find("Button").GetComponent<hudBtns>().petHorsing)
							{
								// Dismounts the pet horse before the character dies.
								GameObject.Find("Button").GetComponent<hudBtns>().petHorseBtn();
							}
							base.Invoke("destroythisArrow", 1f);
							base.gameObject.transform.SetParent(col.gameObject.transform.root, true);
							base.gameObject.transform.parent = col.gameObject.transform.root;
							// Pins the projectile 2.5 units above the victim root's origin, and
							// clearing triggerON stops it from registering further hits.
							base.transform.localPosition = new Vector3(0f, 2.5f, 0f);
							this.moving = false;
							this.triggerON = false;
							// The HUD canvas is still enabled only on the first lethal hit;
							// disabling it here keeps the death sequence from running twice.
							if (GameObject.Find("Canvas").GetComponent<Canvas>().enabled)
							{
								GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
								this.SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
								GameObject.Find("Button").GetComponent<hudBtns>().dead = true;
								GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1f);
								GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
								// Fades the overlay in over 3 s, matching the 3 s delay before
								// resurrect on the victim stored in col.
								GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1, 3f, false);
								GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = col.transform.root.gameObject;
								GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
								// Both turret component types are checked, because turretShoot can
								// carry either one.
								if (this.turretShoot.GetComponent<MechMove>())
								{
									this.turretShoot.GetComponent<MechMove>().waitToshoot();
								}
								if (this.turretShoot.GetComponent<turretRotate>())
								{
									this.turretShoot.GetComponent<turretRotate>().waitToshoot();
								}
								bool isInSloMo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
								if (isInSloMo)
								{
									// Toggles slow motion off so the death plays at normal speed.
									GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
								}
							}
							if (this.zzz)
							{
								// The sleep effect spawns one unit above the victim's root
								// position.
								GameObject gameObject = Object.Instantiate(this.zzz, col.transform.root.gameObject.transform.position + Vector3.up, col.transform.root.gameObject.transform.rotation);
								gameObject.GetComponent<ParticleSystem>().Play();
								gameObject.gameObject.name = "sleep";
								GameObject.Find("deathOverlay").GetComponent<deathCanvas>().zzz = gameObject;
							}
							if (col.transform.root.name == "DadWalk3")
							{
								boundy.GetComponent<ThidPersonExampleController>().deactivated = true;
								// When an attack, dive or roll is running, death is queued to
								// follow it; otherwise it replaces the current animation at once.
								if (boundy.GetComponent<Animation>().IsPlaying("Armatureattack") ||
									boundy.GetComponent<Animation>().IsPlaying("dive") ||
									boundy.GetComponent<Animation>().IsPlaying("roll"))
								{
									boundy.GetComponent<Animation>().PlayQueued("death");
								}
								else
								{
									boundy.GetComponent<Animation>().Play("death");
								}
							}
							else if (col.transform.root.name == "BoyWalk3")
							{
								GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
								GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
							}
						}
					}
				}
			}
			else if (col.gameObject.transform.root.CompareTag("pethorse") &&
			         !this.SelfSeeker && !GameObject.Find("Button").GetComponent<hudBtns>().dead)
			{
				// Reaches this only while riding the horse; the victim is then DadWalk3, not the
				// horse.
				if (this.SetupObj && !GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated &&
				    GameObject.Find("Button").GetComponent<hudBtns>().petHorsing)
				{
					GameObject.Find("Button").GetComponent<hudBtns>().petHorseBtn();
					base.Invoke("destroythisArrow", 1f);
					base.gameObject.transform.SetParent(GameObject.Find("DadWalk3").gameObject.transform.root, true);
					base.gameObject.transform.parent = GameObject.Find("DadWalk3").gameObject.transform.root;
					base.transform.localPosition = new Vector3(0f, 2.5f, 0f);
					this.moving = false;
					this.triggerON = false;
					if (GameObject.Find("Canvas").GetComponent<Canvas>().enabled)
					{
						GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
						this.SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
						GameObject.Find("Button").GetComponent<hudBtns>().dead = true;
						GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1f);
						GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
						GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1, 3f, false);
						GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = GameObject.Find("DadWalk3").transform.root.gameObject;
						GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
						if (this.turretShoot.GetComponent<MechMove>())
						{
							this.turretShoot.GetComponent<MechMove>().waitToshoot();
						}
						if (this.turretShoot.GetComponent<turretRotate>())
						{
							this.turretShoot.GetComponent<turretRotate>().waitToshoot();
						}
						bool isInSloMo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
						if (isInSloMo)
						{
							GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
						}
					}
					if (GameObject.Find("DadWalk3").transform.root.name == "DadWalk3")
					{
						GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
						GameObject.Find("DadWalk3").GetComponent<Animation>().Play("death");
					}
					else if (col.transform.root.name == "BoyWalk3")
					{
						GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
						GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
					}
				}
			}
			else if (col.gameObject != boundy && col.gameObject.CompareTag("Player") && !this.SelfSeeker && !GameObject.Find("Button").GetComponent<hudBtns>().dead)
			{
				// Covers Player-tagged objects other than DadWalk3, gated on BoyWalk3 still being
				// active.
				if (this.SetupObj && !GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated)
				{
					base.Invoke("destroythisArrow", 1f);
					base.gameObject.transform.SetParent(col.gameObject.transform.root, true);
					base.gameObject.transform.parent = col.gameObject.transform.root;
					base.transform.localPosition = new Vector3(0f, 2.5f, 0f);
					this.moving = false;
					this.triggerON = false;
					if (GameObject.Find("Canvas").GetComponent<Canvas>().enabled)
					{
						GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
						this.SetupObj.GetComponent<qualitySetup>().deathCanvas.SetActive(true);
						GameObject.Find("AudioObj").GetComponent<AudioSource>().PlayOneShot(GameObject.Find("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1f);
						GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = true;
						GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(1, 3f, false);
						GameObject.Find("deathOverlay").GetComponent<deathCanvas>().col = col.transform.root.gameObject;
						GameObject.Find("deathOverlay").GetComponent<deathCanvas>().Invoke("resurrect", 3f);
						if (this.turretShoot.GetComponent<MechMove>())
						{
							this.turretShoot.GetComponent<MechMove>().waitToshoot();
						}
						if (this.turretShoot.GetComponent<turretRotate>())
						{
							this.turretShoot.GetComponent<turretRotate>().waitToshoot();
						}
						bool isInSloMo = GameObject.Find("Button").GetComponent<hudBtns>().isInSloMo;
						if (isInSloMo)
						{
							GameObject.Find("Button").GetComponent<hudBtns>().switchBtn();
						}
					}
					if (col.transform.root.name == "DadWalk3")
					{
						boundy.GetComponent<ThidPersonExampleController>().deactivated = true;
						if (boundy.GetComponent<Animation>().IsPlaying("Armatureattack") ||
						    boundy.GetComponent<Animation>().IsPlaying("dive") ||
						    boundy.GetComponent<Animation>().IsPlaying("roll"))
						{
							boundy.GetComponent<Animation>().PlayQueued("death");
						}
						else
						{
							boundy.GetComponent<Animation>().Play("death");
						}
					}
					else if (col.transform.root.name == "BoyWalk3")
					{
						GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
						GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("death");
					}
				}
			}
			else if (col.gameObject.CompareTag("obstruction"))
			{
				this.moving = false;
				base.Invoke("destroythisArrow", 1f);
			}
			else if (col.gameObject.CompareTag("arrowShield"))
			{
				// Only a deflected projectile is absorbed by a shield; a normal one hitting it
				// ends this chain unchanged.
				if (this.SelfSeeker)
				{
					this.triggerON = false;
					this.moving = false;
					this.SelfSeeker = false;
					base.Invoke("destroythisArrow", 1f);
				}
			}
			else if (!(col.gameObject.name == "turretBox") && !col.isTrigger)
			{
				if (col.gameObject.isStatic)
				{
					this.moving = false;
					base.Invoke("destroythisArrow", 1f);
				}
				else if (col.gameObject.CompareTag("terrain"))
				{
					this.moving = false;
					base.Invoke("destroythisArrow", 1f);
				}
			}
			// A deflected projectile disables the turret it reaches.
			if (col.gameObject.CompareTag("turret") && this.SelfSeeker)
			{
				// When true, the sinking tween below is skipped. It takes turretRotate's
				// lockedTween, or becomes true when neither turret script is found.
				bool flag = false;
				if (col.gameObject.transform.root.GetComponent<UnityEngine.AI.NavMeshAgent>())
				{
					Object.Destroy(col.gameObject.transform.root.GetComponent<UnityEngine.AI.NavMeshAgent>());
				}
				if (col.gameObject.transform.GetComponentInParent<turrentAttack>())
				{
					Object.Destroy(col.gameObject.transform.GetComponentInParent<turrentAttack>());
				}
				else if (col.gameObject.transform.GetComponentInParent<turretRotate>())
				{
					flag = col.gameObject.transform.GetComponentInParent<turretRotate>().lockedTween;
					Object.Destroy(col.gameObject.transform.GetComponentInParent<turretRotate>());
				}
				else
				{
					flag = true;
				}
				// Switches on the turret's first child.
				col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
				if (!flag)
				{
					// Sinks the turret's parent 2 units over 1 s.
					iTween.MoveAdd(col.gameObject.transform.parent.gameObject,
					iTween.Hash("y", -2, "time", 1, "easeType", "easeinoutcubic", "loopType", "none"));
				}
				// A tripod loses its movement script and animation and becomes physics-driven,
				// with a small push and spin.
				if (col.gameObject.transform.root.GetComponent<tripodMove>())
				{
					Object.Destroy(col.gameObject.transform.root.GetComponent<tripodMove>());
					col.gameObject.transform.root.GetComponent<Animation>().Stop();
					col.gameObject.transform.root.GetComponent<Rigidbody>().isKinematic = false;
					col.gameObject.transform.root.GetComponent<Rigidbody>().AddForce(new Vector3(3, 4, 1));
					col.gameObject.transform.root.GetComponent<Rigidbody>().AddTorque(new Vector3(3, 4, 1));
				}
				base.gameObject.transform.SetParent(col.gameObject.transform, true);
				base.gameObject.transform.parent = col.gameObject.transform;
				// Divides by the root's world scale and by 8; with a root lossyScale of 2 the
				// local scale becomes 1/2/8 = 0.0625.
				base.transform.localScale = new
				Vector3(1f / col.transform.root.lossyScale.x / 8f, 1f / col.transform.root.lossyScale.y / 8f, 1f / col.transform.root.lossyScale.z / 8f);
				this.moving = false;
				this.triggerON = false; 
			}
		}
	}

	private void destroythisArrow()
	{
		Object.Destroy(base.gameObject);
	}

	private void stopSeek()
	{
		// Update then falls back to straight travel along arrow.
		this.seeker = false;
	}
}
