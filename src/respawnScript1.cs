/*
 * Fills an empty respawnAreaObject with a new empty respawnSpot object placed at this object's
 * position.
 */
using UnityEngine;

public class respawnScript1 : MonoBehaviour {
	public GameObject respawnAreaObject;
    // Use this for initialization
    void Start () {
        if (respawnAreaObject==null){
        GameObject gO = new GameObject("respawnSpot");
        gO.transform.position=transform.position;
        respawnAreaObject=gO;
        }
    }
}
