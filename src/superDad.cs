/*
 * When DadWalk3 enters, its ThidPersonExampleController is disabled, it tweens to this object over
 * 4 s, audio plays and hudBtns.superDad is set. Then control returns, flame1 is activated and
 * unparented, and this object is destroyed.
 */
using UnityEngine;

public class superDad : MonoBehaviour {

public GameObject flame1;
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter(Collider col)	{
		if (col.name=="DadWalk3") {
			GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().enabled=false;
			iTween.MoveTo(GameObject.Find("DadWalk3"),this.gameObject.transform.position,4);
			Invoke("destroyMyself",4);
			this.gameObject.GetComponent<AudioSource>().Play();

			GameObject.Find("Button").GetComponent<hudBtns>().superDad=true;

			}

	}
	void destroyMyself(){
	GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().enabled=true;
	flame1.SetActive(true);
	flame1.transform.SetParent(null);
	Destroy(this.gameObject);
	}
}
