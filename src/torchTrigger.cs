/*
 * Runs a torch that burns down once picked up and sends animals that touch it running. Start
 * derives per-second drops in flame emission and light intensity from torchtime. timedTorch,
 * started on pickup here or by torchTrigger1, applies one drop each second, drops the torch near
 * the end and then destroys it. reStarttorch refills both values to full.
 */
using UnityEngine;

public class torchTrigger : MonoBehaviour {

	public GameObject torch;
	public GameObject flame;

	public GameObject light;

	public bool isON;
	/// <summary>
	/// Burn time in seconds; timedTorch counts it down by 1 each second.
	/// </summary>
	public float torchtime = 30;
	private Vector3 torPosition;
	private  float torchParticles;


	private float torchlight;

	ParticleSystem.EmissionModule particleRate;

	GameObject clone;

	// Use this for initialization
	void Start () {



		transform.parent.gameObject.GetComponent<BoxCollider> ().isTrigger = true;

		particleRate = flame.GetComponent<ParticleSystem> ().emission;

		// Per-tick drops: with 30 s and an emission rate of 60, each tick removes 2, so flame and
		// light reach zero as torchtime does.
		torchParticles = particleRate.rate.constantMax / torchtime;

		torchlight = light.GetComponent<Light> ().intensity / torchtime;

	}


	public void reStarttorch(){

		// With the default 30, torchtime times each step restores the rate and intensity read in
		// Start. It neither starts nor stops timedTorch.
		torchtime = 30;
		particleRate.rate = new ParticleSystem.MinMaxCurve(torchtime* torchParticles);

		light.GetComponent<Light> ().intensity = torchlight * torchtime;


	}


	void OnTriggerEnter(Collider col) 
	{

		if(col.name == "predator"){

			// Group attackers leave the group and flee. Others have their chase flags cleared,
			// dead set, and get the same flee target.
			if(col.GetComponent<predatorMove>().groupAttack == true){

				col.GetComponent<predatorMove>().deGroup();

				col.GetComponent<predatorMove>().followDAd = false;


				// Flee target is 10 units from this torch along its forward direction on x and z, at the
				// animal's own height.
				col.GetComponent<predatorMove>().targetPosition = new Vector3(transform.position.x + transform.forward.x * 10, col.transform.position.y,transform.position.z + transform.forward.z * 10);
				col.GetComponent<predatorMove>().running = true;

			
			}else{
				col.GetComponent<predatorMove>().followDAd = false;
				col.GetComponent<predatorMove>().followDeer = false;
				col.GetComponent<predatorMove>().huntDeer = false;
				col.GetComponent<predatorMove>().roaming = true;

				col.GetComponent<predatorMove>().running = true;

				col.GetComponent<predatorMove>().attack = false;

				col.GetComponent<predatorMove>().move = true;

				col.GetComponent<predatorMove>().dead = true;

				col.GetComponent<predatorMove>().targetPosition = new Vector3(transform.position.x + transform.forward.x * 10, col.transform.position.y,transform.position.z + transform.forward.z * 10);
			}
		}




		if(col.name == "GorillaLP (1)"){



			col.GetComponent<silverbackMove>().roaming = true;

			col.GetComponent<silverbackMove>().running = true;

			col.GetComponent<silverbackMove>().followDAd = false;

			// Same flee point as for the predator.
			col.GetComponent<silverbackMove>().targetPosition = new Vector3(transform.position.x + transform.forward.x * 10, col.transform.position.y ,transform.position.z + transform.forward.z * 10);


		}

		if (col.name == "fawn" || col.name == "zebra") {


			// animationName2 is cross-faded only when set; run and eating change either way.
			if(!string.IsNullOrEmpty(col.GetComponent<fawnMove> ().animationName2)){
				
				col.GetComponent<Animation> ().CrossFade(col.GetComponent<fawnMove> ().animationName2 ,1);}
			col.GetComponent<fawnMove> ().run = 1;
			col.GetComponent<fawnMove> ().eating = false;
			}

		// isON limits pickup to once.
		if(col.name == "DadWalk333" && isON == false){


			torPosition = torch.transform.position;

			// A copy spawns 400 units up, and setTorch moves it to the saved spot after 5 s, so a
			// new torch reappears where this one was taken.
			clone = Instantiate (torch.gameObject ,torch.transform.position + (Vector3.up * 400), torch.transform.rotation);


			Invoke("setTorch", 5.0f);

		 
			isON = true;

		 
			 InvokeRepeating("timedTorch", 1.0f, 1f);
		 
			 Vector3 torchPosition = new Vector3(3.32f ,-29.32f ,13.51f);
		 
			 Vector3 torchrotation  = new Vector3(63.730f ,345.31f,140.82f);
		 
		 
			 // Attaches to the upper-arm bone; the local pose below is relative to that bone.
			 torch.transform.SetParent(col.transform.Find("Armature/Armature|Bone/Armature|Bone.001/Armature|Bone.003/Armature|Bone.r/Armature|shoulder.r/Armature|upperarm.r/Armature|upperarm.r.001"));
	
			 torch.transform.localEulerAngles = torchrotation;
		 
			 torch.transform.localPosition = torchPosition;



	}}

	void OnTriggerExit(Collider col) 
	{

	}



	void timedTorch(){


		// From 30 this branch runs 28 times, down to 2.
		if (torchtime > 2) {


			torchtime = torchtime - 1;



			particleRate.rate = new ParticleSystem.MinMaxCurve(particleRate.rate.constantMax - torchParticles);

			light.GetComponent<Light> ().intensity = light.GetComponent<Light> ().intensity - torchlight;



		} else if (torchtime < 3 && torchtime > 0) {


		
			// Runs at torchtime 2 and 1, so the drop steps below run twice; the Rigidbody check
			// adds only one.
			torchtime = torchtime - 1;

			particleRate.rate = new ParticleSystem.MinMaxCurve(particleRate.rate.constantMax - torchParticles);

			light.GetComponent<Light> ().intensity = light.GetComponent<Light> ().intensity - torchlight;






			torch.transform.SetParent(null,true);


			if(!transform.parent.gameObject.GetComponent<Rigidbody> ()){
			 transform.parent.gameObject.AddComponent<Rigidbody> ();}

			transform.parent.gameObject.GetComponent<BoxCollider> ().isTrigger = false;


		


			// Clearing torching lets torchTrigger1 accept another pickup.
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().torching = null;


		}else {
		


			// At 0, about 31 s after the first tick, the countdown stops, and the light, the torch
			// and this component are destroyed.
			CancelInvoke("timedTorch");
			Destroy(light);

			Destroy(torch);


			Destroy(GetComponent<torchTrigger>());
		}

	}



	void setTorch(){
	
	
		// Uses the position saved at pickup.
		clone.transform.position = torPosition;
	}




}
