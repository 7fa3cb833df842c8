/*
 * Releases BoyWalk3 from the egg setup when DadWalk3 touches this trigger. This happens only while
 * the hudBtns on Button has attack and boyEgg set and neither piggyback nor carrying. On such
 * contact it spawns a cracked-egg copy with smoke and sound, turns off the eggboy's controllers,
 * unparents and lifts BoyWalk3, and returns this object to its starting position and rotation. A
 * coroutine turns the smoke off four seconds later.
 */
using UnityEngine;
using System.Collections;

public class crackEgg : MonoBehaviour {

	public Vector3 initialposition = new Vector3(0,0,0);
	private GameObject boyObj;


	void Start () {

		boyObj = GameObject.Find ("BoyWalk3");
		// Recorded once at start so that each crack can put the egg back where it began.
		initialposition = transform.position;
	}

	void OnTriggerEnter(Collider col){
		if ((col.transform).name == "DadWalk3" && GameObject.Find ("Button").GetComponent <hudBtns>().attack && GameObject.Find ("Button").GetComponent <hudBtns>().boyEgg && !GameObject.Find ("Button").GetComponent <hudBtns>().piggyback && !GameObject.Find ("Button").GetComponent <hudBtns>().carrying) { 
					
						GameObject.Find ("Button").GetComponent <hudBtns>().boyEgg= false;	
						GameObject.Find ("eggboy").GetComponent <eggAnimate>().selectedPlayer = false;
						// Copies the scene object named crackedEgg at this position with that
						// object's rotation. The copy, not the template, receives the effects and
						// sound below.
						GameObject crackE = Instantiate (GameObject.Find("crackedEgg"), transform.position, GameObject.Find("crackedEgg").transform.rotation) as GameObject;
								crackE.GetComponent <DestroyIntime>().destroyandInst();
						crackE.GetComponent <tweenQ>().enabled = true;
						crackE.transform.GetChild(0).GetComponent<ParticleEmitter>().emit = true;
						GameObject.Find ("eggboy").GetComponent <CharacterMotor>().enabled = false;
						GameObject.Find ("eggboy").GetComponent <eggAnimate>().enabled = false;
						GameObject.Find ("eggboy").GetComponent <CharacterController>().enabled = false;
						GameObject.Find ("BoyWalk3").transform.SetParent (null);		
						transform.SetParent (null);
						GameObject.Find ("BoyWalk3").GetComponent <CharacterMotor>().enabled = true;
						GameObject.Find ("BoyWalk3").transform.SetParent (null);
						// Lifts the boy half a unit along its own up axis before its
						// CharacterController is switched back on.
						GameObject.Find ("BoyWalk3").transform.Translate (Vector3.up * .5f);
						GameObject.Find ("BoyWalk3").GetComponent <CharacterController>().enabled = true;
						GameObject.Find ("BoyWalk3").GetComponent <ThidPersonExampleController>().enabled = false;
						GameObject.Find ("BoyWalk3").GetComponent <ThidPersonExampleController>().selectedPlayer = false;
						GameObject.Find ("BoyWalk3").GetComponent <ignorecollison>().kidCaught = 0;
						transform.position = initialposition;
						transform.eulerAngles = new Vector3(0,0,0);

						StartCoroutine(stopSmoke(crackE));
						crackE.GetComponent <AudioSource>().Play ();
			}

	}

	/// <summary>
	/// Waits four seconds, then switches off particle emission on the copy's first child.
	/// </summary>
	IEnumerator stopSmoke(GameObject eggsmoke ) {
		yield return new WaitForSeconds(4f);
		eggsmoke.transform.GetChild(0).GetComponent<ParticleEmitter>().emit = false;
		Debug.Log ("stopSmoke");
	}
}
