/*
 * Keeps a pickup object in supply. When the tracked copy leaves this trigger, or DadWalk3 leaves
 * while carrying it, a clone is spawned at the respawn area given by the object's respawn
 * component and becomes the new tracked copy. Start picks between respawnScript and
 * respawnScript1; if both are present, respawnScript1 wins because its check runs second. No more
 * clones are made once countDuplicate reaches 50.
 */
using UnityEngine;

public class duplicatePickpObj : MonoBehaviour
{
	public GameObject duplicatObj;
	bool respawn1;
	/// <summary>
	/// This field is public, so a starting value set in the inspector counts toward the limit of
	/// 50.
	/// </summary>
	public int countDuplicate;
	void Start () 
	{
		if(duplicatObj.GetComponent<respawnScript>())
		{
			respawn1 = false;
		}
		if(duplicatObj.GetComponent<respawnScript1>())
		{
			respawn1 = true;
		}
	}
	void OnTriggerExit (Collider col)
	{
		if(countDuplicate < 50)
		{
			if(!respawn1)
			{
				if(col.gameObject == duplicatObj)
				{
					
					GameObject objj =  Instantiate(duplicatObj, duplicatObj.GetComponent<respawnScript>().respawnAreaObject.transform.position, duplicatObj.GetComponent<respawnScript>().respawnAreaObject.transform.rotation) as GameObject;
					objj.name = duplicatObj.name;
					// Because the clone is tracked from here on, the next exit check is made
					// against the newest copy, not the one that just left.
					duplicatObj = objj;
					countDuplicate += 1;
					
				}
				// Covers the carried case, where the object leaves along with DadWalk3 instead of
				// on its own collider.
				if(col.gameObject.name == "DadWalk3" && GameObject.Find("Button").GetComponent<hudBtns>().carrying && GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj == duplicatObj)
				{
					GameObject objj =  Instantiate(duplicatObj, duplicatObj.GetComponent<respawnScript>().respawnAreaObject.transform.position, duplicatObj.GetComponent<respawnScript>().respawnAreaObject.transform.rotation) as GameObject;
					objj.name = duplicatObj.name;
					// The clone is spawned without a parent, so its local scale is set to the
					// source's world scale to keep the same size.
					objj.transform.localScale = duplicatObj.transform.lossyScale;
					duplicatObj = objj;
					countDuplicate += 1;
					// The clone is turned into a free physics object: any iTween is removed, its
					// box collider is enabled and its rigidbody is made non-kinematic.
					if (objj.GetComponent<iTween>())
					{
						Destroy(objj.GetComponent<iTween>());
					}
					if (objj.GetComponent<BoxCollider>())
					{
						objj.GetComponent<BoxCollider>().enabled = true;
					}
					if (objj.GetComponent<Rigidbody>())
					{
						objj.GetComponent<Rigidbody>().isKinematic = false;
					}
					if (objj.GetComponent<iTween>())
					{
						Destroy(objj.GetComponent<iTween>());
					}
					
					objj.name = duplicatObj.name;
					duplicatObj = objj;
				}
			}
			else
			{
				if(col.gameObject == duplicatObj)
				{
					
					GameObject objj =  Instantiate(duplicatObj, duplicatObj.GetComponent<respawnScript1>().respawnAreaObject.transform.position, duplicatObj.GetComponent<respawnScript1>().respawnAreaObject.transform.rotation) as GameObject;
					objj.name = duplicatObj.name;
					duplicatObj = objj;
					countDuplicate += 1;
					
				}
				if(col.gameObject.name == "DadWalk3" && GameObject.Find("Button").GetComponent<hudBtns>().carrying && GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj == duplicatObj)
				{
					GameObject objj =  Instantiate(duplicatObj, duplicatObj.GetComponent<respawnScript1>().respawnAreaObject.transform.position, duplicatObj.GetComponent<respawnScript1>().respawnAreaObject.transform.rotation) as GameObject;
					objj.name = duplicatObj.name;
					objj.transform.localScale = duplicatObj.transform.lossyScale;
					duplicatObj = objj;
					countDuplicate += 1;
					if (objj.GetComponent<iTween>())
					{
						Destroy(objj.GetComponent<iTween>());
					}
					if (objj.GetComponent<BoxCollider>())
					{
						objj.GetComponent<BoxCollider>().enabled = true;
					}
					if (objj.GetComponent<Rigidbody>())
					{
						objj.GetComponent<Rigidbody>().isKinematic = false;
					}
					if (objj.GetComponent<iTween>())
					{
						Destroy(objj.GetComponent<iTween>());
					}
					
					objj.name = duplicatObj.name;
					duplicatObj = objj;
				}
			}
			
		}
	}
	
	
}
