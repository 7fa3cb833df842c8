/*
 * Lets DadWalk3 pick up the torch when not already holding one, and refills it at a bonfire. On
 * pickup it records torchscriptObj as the held torch and starts that object's torchTrigger
 * countdown. It parents the torch to the arm and drops a copy back at the pickup spot after 5 s.
 */
using UnityEngine;

public class torchTrigger1 : MonoBehaviour {

	public GameObject torch;

	public GameObject torchscriptObj;


	public bool isON;

	private Vector3 torPosition;





	GameObject clone;


	void OnTriggerEnter(Collider col) 
	{



		// torching must be null, so only one torch is held at a time; torchTrigger clears it when
		// the torch is dropped.
		if(col.name == "DadWalk3" && isON == false && col.GetComponent<ThidPersonExampleController>().torching == null){


				col.GetComponent<ThidPersonExampleController>().torching = torchscriptObj;


				torPosition = torch.transform.position;




				clone = Instantiate (torch.gameObject ,torch.transform.position + (Vector3.up * 400), torch.transform.rotation);


				Invoke("setTorch", 5.0f);


				isON = true;



				torchscriptObj.gameObject.GetComponent<torchTrigger>().InvokeRepeating("timedTorch", 1.0f, 1f);

				Vector3 torchPosition = new Vector3(3.32f ,-29.32f ,13.51f);

				Vector3 torchrotation  = new Vector3(63.730f ,345.31f,140.82f);


				torch.transform.SetParent(col.transform.Find("Armature/Armature|Bone/Armature|Bone.001/Armature|Bone.003/Armature|Bone.r/Armature|shoulder.r/Armature|upperarm.r/Armature|upperarm.r.001"));

				torch.transform.localEulerAngles = torchrotation;

				torch.transform.localPosition = torchPosition;

		}


		// Any bonfire contact refills the torch, whether or not it is held.
		if (col.name == "bonFire") {
			torchscriptObj.gameObject.GetComponent<torchTrigger>().reStarttorch();

		} 





	
		
	}

	void setTorch(){


		clone.transform.position = torPosition;
	}
}
