using UnityEngine;

public class walkingSFX : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Only logs; called by name, so the name must stay unchanged.
	/// </summary>
	void footDown(){
		Debug.Log("footing");
	}
}
