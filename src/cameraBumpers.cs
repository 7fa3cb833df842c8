/*
 * Turns the follow camera 5 degrees away when this bumper touches an object tagged obstruction,
 * with leftside choosing the direction.
 */
using UnityEngine;

public class cameraBumpers : MonoBehaviour

{
    public GameObject camera;

    public bool leftside;

    private void Start()
    {
    }

    private void OnTriggerEnter(Collider col)
    {
        // The nudge is skipped while smoothfollow is locked or bow-aiming, or while CameraJoystick
        // reports the camera is being moved.
        if (col.transform.CompareTag("obstruction") && camera.GetComponent<smoothfollow>().lockedcam == false && camera.GetComponent<CameraJoystick>().movingCam == false && camera.GetComponent<smoothfollow>().bowedAim == false)
        {

            if (leftside)
            {
                camera.GetComponent<smoothfollow>().targetRotation = camera.GetComponent<smoothfollow>().targetRotation - (5);
            }
            else
            {
                camera.GetComponent<smoothfollow>().targetRotation = camera.GetComponent<smoothfollow>().targetRotation + (5);
            }
        }
    }
}
