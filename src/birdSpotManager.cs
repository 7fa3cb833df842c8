/*
 * Moves this object 300 units from the world origin along its up axis, then 8 s later destroys the
 * bird flock and itself.
 */
using UnityEngine;

public class birdSpotManager : MonoBehaviour
{

public GameObject BirdSpot1;
public GameObject BirdSpot2;
public GameObject BirdSpot3;
public GameObject BirdSpot4;
public GameObject BirdSpot5;
public GameObject BirdFlockWS;

public void endBirds() {
    transform.SetParent(null);
    transform.position = transform.up * 300f;
    Invoke("endBirds2", 8);
}

public void endBirds2() {
    Debug.Log("deletebirds");
    Destroy(BirdFlockWS);
    Destroy(gameObject);
}

}
