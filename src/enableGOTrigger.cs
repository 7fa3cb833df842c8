/*
 * Activates go1, go2 and go3 while DadWalk3 is inside this trigger and deactivates all three when
 * it leaves. Other colliders, BoyWalk3 included, are ignored.
 */
using UnityEngine;

public class enableGOTrigger : MonoBehaviour
{
	public GameObject go1;
	public GameObject go2;
	public GameObject go3;
	
	GameObject boundy;
	GameObject boundy2;
	GameObject boundy3;
	void Start () {
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = gameObject;
	}
	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject == boundy)
		{
			go1.SetActive(true);
			go2.SetActive(true);
			go3.SetActive(true);
		}
	}
	void OnTriggerExit (Collider col)
	{
		if(col.gameObject == boundy)
		{
		
				go1.SetActive(false);
				go2.SetActive(false);
				go3.SetActive(false);
			
		}
	}
}
