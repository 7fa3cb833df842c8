/*
 * Handles a grenade-like sphere's contacts. A hit on DadWalk3 or BoyWalk3 while that character is
 * not deactivated shows the explosion, hides the meshes, runs the death overlay if the HUD canvas
 * is still on, and deactivates that character. Projectiles and static objects just blow it up,
 * while obstructions, the turret box and other triggers are ignored. startdestroy is a separate
 * path that detaches a second explosion and grows the sphere into a trigger. destoyme sets dead,
 * which ends all further trigger handling, and destroys the object three seconds later.
 */
using UnityEngine;

public class granadeCannon : MonoBehaviour {
	private GameObject predator; 
	private GameObject DadObject;
	private GameObject BoyObject;
	public GameObject explosion;
	public GameObject explosion2;
	public GameObject subSphere;
	public GameObject subSphere2;
	public GameObject subSphere3;
	private bool dead;
	public GameObject SetupObj;
	private  bool hasAudio;

	void  Start (){
		DadObject = GameObject.Find ("DadWalk3");
		BoyObject = GameObject.Find ("BoyWalk3");
		predator= GameObject.Find ("predator");



		// A SetupObj left empty in the Inspector is filled from the scene object of that name, if
		// one exists. The character branches below do nothing while it is still unset.
		if(!SetupObj && GameObject.Find("SetupObj"))
		{
			SetupObj = GameObject.Find("SetupObj");
		}
		// Cached so that startdestroy plays the sound only when an AudioSource exists.
		if (GetComponent<AudioSource>()) {
			hasAudio = true;
		}
	}

	void  Update (){

	}

	void  OnTriggerEnter ( Collider other  ){
		// dead is set by destoyme, so once a blow-up is under way no later contact is handled.
		if(!dead)
		{
							// Uses the root of the touching collider's hierarchy, so any child
							// collider of the character counts.
							if ((other.gameObject.transform.root.name) ==  "DadWalk3" ){ 
								if((SetupObj && GameObject.Find ("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated ==false) ) {
									// The sphere blows itself up one second after the hit, whether
									// or not the death overlay is shown.
									Invoke ("destoyme",1f);
									if(GameObject.Find ("Button").GetComponent <hudBtns>().petHorsing){
										GameObject.Find ("Button").GetComponent <hudBtns>().petHorseBtn();
									}
									explosion.SetActive (true);
									subSphere.GetComponent <MeshRenderer>().enabled = false;
									if(subSphere2)
									{
										subSphere2.GetComponent <MeshRenderer>().enabled = false;
										subSphere3.GetComponent <MeshRenderer>().enabled = false;
									}
									GetComponent <MeshRenderer>().enabled = false;
									// The death overlay runs only while the main Canvas is still
									// enabled. This block disables it, so a second hit while the
									// overlay is up does not restart it.
									if(GameObject.Find ("Canvas").GetComponent <Canvas>().enabled)
									{
										GameObject.Find ("Canvas").GetComponent <Canvas>().enabled = false;
										SetupObj.GetComponent <qualitySetup>().deathCanvas.SetActive (true);
										GameObject.Find ("Button").GetComponent <hudBtns>().dead = true;
										GameObject.Find ("AudioObj").GetComponent <AudioSource>().PlayOneShot (GameObject.Find ("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1);
										GameObject.Find ("deathCanvas").GetComponent <Canvas>().enabled = true;
										GameObject.Find ("deathOverlay").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha (1, 3, false);
										GameObject.Find ("deathOverlay").GetComponent <deathCanvas>().col = (other.gameObject.transform.root).gameObject;
										GameObject.Find ("deathOverlay").GetComponent <deathCanvas>().Invoke ("resurrect",3f);
										bool isInSloMo = GameObject.Find ("Button").GetComponent<hudBtns>().isInSloMo;
										if(isInSloMo)
										{
											GameObject.Find ("Button").GetComponent<hudBtns>().switchBtn();
										}
									}

									if ((other.gameObject.transform.root.name) ==  "DadWalk3" ){GameObject.Find ("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
										GameObject.Find ("DadWalk3").GetComponent<Animation>().Play ("death");
									}
								}
							}

		else if ((other.gameObject.transform.root.name) == "BoyWalk3") {
				
							// Follows the same steps as the dad branch, except that hudBtns.dead
							// is not set here and the character to deactivate is chosen by root
							// name.
							if((SetupObj && GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated==false)) {
									Invoke ("destoyme",1f);
									if(GameObject.Find ("Button").GetComponent <hudBtns>().petHorsing){
										GameObject.Find ("Button").GetComponent <hudBtns>().petHorseBtn();
									}
									explosion.SetActive (true);
									subSphere.GetComponent <MeshRenderer>().enabled = false;
									if(subSphere2)
									{
										subSphere2.GetComponent <MeshRenderer>().enabled = false;
										subSphere3.GetComponent <MeshRenderer>().enabled = false;
									}
									GetComponent <MeshRenderer>().enabled = false;
									if(GameObject.Find ("Canvas").GetComponent <Canvas>().enabled)
									{
										GameObject.Find ("Canvas").GetComponent <Canvas>().enabled = false;
										SetupObj.GetComponent <qualitySetup>().deathCanvas.SetActive (true);
										GameObject.Find ("AudioObj").GetComponent <AudioSource>().PlayOneShot (GameObject.Find ("deathOverlay").GetComponent<deathCanvas>().deathSFX, 1);
										GameObject.Find ("deathCanvas").GetComponent <Canvas>().enabled = true;
										GameObject.Find ("deathOverlay").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha (1, 3, false);
										GameObject.Find ("deathOverlay").GetComponent <deathCanvas>().col = (other.gameObject.transform.root).gameObject;
										GameObject.Find ("deathOverlay").GetComponent <deathCanvas>().Invoke ("resurrect",3f);
										bool isInSloMo = GameObject.Find ("Button").GetComponent<hudBtns>().isInSloMo;
										if(isInSloMo)
										{
											GameObject.Find ("Button").GetComponent<hudBtns>().switchBtn();
										}
									}
									
									if ((other.gameObject.transform.root.name) ==  "DadWalk3" ){GameObject.Find ("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
											GameObject.Find ("DadWalk3").GetComponent<Animation>().Play ("death");
									}
									else if ((other.gameObject.transform.root.name) ==  "BoyWalk3" ){
										GameObject.Find ("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = true;
										GameObject.Find ("BoyWalk3").GetComponent<Animation>().Play ("death");
									}
							}
		}
		else if ((other.gameObject.transform.tag == "projectile" )) {
			Invoke ("destoyme",0f);
		}
		else if ((other.gameObject.tag == "obstruction") || (other.gameObject).name == "obstruction" || ((other.gameObject).name == "turretBox") || (other.isTrigger)) {
		} 
		
		else if((other.gameObject.isStatic)){
			Invoke ("destoyme",0f);
		}

		}
	}


	/// <summary>
	/// Detaches explosion2 so it is not carried along with the sphere, and removes the Rigidbody so
	/// physics stops moving the sphere while it grows.
	/// </summary>
	public void startdestroy(){

		explosion2.transform.SetParent (null);	
		explosion2.SetActive (true);
		Destroy (GetComponent<Rigidbody>());
		// ScaleAdd adds 6 to each axis over half a second, so a unit-scale sphere ends at 7. The
		// collider becomes a trigger as the growth ends, and destoyme is queued for 13 seconds
		// later.
		iTween.ScaleAdd(gameObject, iTween.Hash("x", 6, "y", 6, "z", 6, "time", .5f,  "easeType", "linear", "loopType", "none"));
		Invoke ("Triggerme",.5f);
		Invoke ("destoyme",13f);
		if (hasAudio) {GetComponent<AudioSource>().Play();}

	}
	void Triggerme () {
		GetComponent<SphereCollider>().isTrigger = true;
	}

	 /// <summary>
	 /// Sets dead first so trigger handling stops, then detaches and shows the explosion and hides
	 /// every sphere mesh. It queues the final Destroy three seconds on and cancels any pending
	 /// startdestroy queued by name on this component.
	 /// </summary>
	 void  destoyme (){
		dead = true;
		explosion.transform.SetParent (null);	
		explosion.SetActive (true);
			subSphere.GetComponent <MeshRenderer>().enabled = false;
			if(subSphere2)
			{
				subSphere2.GetComponent <MeshRenderer>().enabled = false;
				subSphere3.GetComponent <MeshRenderer>().enabled = false;
			}
			GetComponent <MeshRenderer>().enabled = false;
		Invoke ("destoyme2",3f);
		CancelInvoke ("startdestroy");
	}
	/// <summary>
	/// Destroys the sphere. The explosion survives because destoyme detached it first.
	/// </summary>
	void destoyme2 () {
		Destroy (gameObject);
	}
}
