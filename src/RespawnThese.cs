/*
 * When respawnAll is called, moves up to five assigned objects back to their respawn points.
 */
using UnityEngine;

public class RespawnThese : MonoBehaviour {

	public GameObject respanwn1;

	public GameObject respanwn2;

	public GameObject respanwn3;

	public GameObject respanwn4;

	public GameObject respanwn5;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Each assigned slot is moved to the position of the respawnAreaObject held by its own
	/// respawnScript, so that component must be present; Unity's null check skips empty slots.
	/// </summary>
	public void respawnAll(){
		
		if (respanwn1)
		{
		respanwn1.transform.position = respanwn1.GetComponent<respawnScript>().respawnAreaObject.transform.position;	
		
		}
		
		if (respanwn2)
		{
		respanwn2.transform.position = respanwn2.GetComponent<respawnScript>().respawnAreaObject.transform.position;
		
		}
		
		if (respanwn3)
		{
		respanwn3.transform.position = respanwn3.GetComponent<respawnScript>().respawnAreaObject.transform.position;
		
		}
		
		if (respanwn4)
		{
		respanwn4.transform.position = respanwn4.GetComponent<respawnScript>().respawnAreaObject.transform.position;
		
		}
		
		if (respanwn5)
		{
		respanwn5.transform.position = respanwn5.GetComponent<respawnScript>().respawnAreaObject.transform.position;
		
		}

	}
}
