/*
 * Enables the MirrorReflection component go1 while DadWalk3 or BoyWalk3 is inside this trigger.
 */
using UnityEngine;

public class enableGOTrigger1 : MonoBehaviour
{
	public MirrorReflection go1;
	
	
	
	GameObject boundy;
	GameObject boundy2;
	GameObject boundy3;
	bool dadin;
	bool kidin;
	void Start () {
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = gameObject;
	}
	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject == boundy)
		{
			dadin = true;
			go1.enabled = true;
		}
		if(col.gameObject == boundy2)
		{
			kidin = true;
			go1.enabled = true;
			
		}
	}
	void OnTriggerExit (Collider col)
	{
		// When one character leaves, the reflection stays on only if the other has entered before
		// and its collider bounds still overlap this trigger's bounds. The flag alone does not
		// decide; the bounds test does.
		if(col.gameObject == boundy)
		{
			if(!kidin)
			{
				go1.enabled = false;
				
			}else
			{
				if(!boundy2.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds))
				{
					go1.enabled = false;
				}
				
			}
			
		}
	
		if(col.gameObject == boundy2)
		{
			if(!dadin)
			{
				go1.enabled = false;
				
			}else
			{
				if(!boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds))
				{
					go1.enabled = false;
				}
				
			}
			
		}
	}
}
