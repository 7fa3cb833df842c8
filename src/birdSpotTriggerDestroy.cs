/*
 * A Player-tagged collider entering moves this object 300 units along its up axis.
 */
using UnityEngine;

public class birdSpotTriggerDestroy : MonoBehaviour
{

public GameObject BirdSpot1;

void OnTriggerEnter(Collider col) {
    if (col.gameObject.CompareTag("Player")) {
        transform.position = transform.up * 300f;
    }
}

}
