using UnityEngine;

/// <summary>
/// Has no behaviour; its Start method is empty.
/// </summary>
public class fawnCaught : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
