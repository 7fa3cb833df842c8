/*
 * On enable, stops collisions between this object's CharacterController and BoyWalk3's, and logs a
 * message.
 */
using UnityEngine;

public class ignoreegg : MonoBehaviour
{
    public ignoreegg()
    {
    }

    private void OnEnable()
    {
        Physics.IgnoreCollision(GameObject.Find("BoyWalk3").GetComponent<CharacterController>(), GetComponent<CharacterController>());
        Debug.Log("noEgg");
    }
}
