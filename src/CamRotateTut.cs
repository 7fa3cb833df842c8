/*
 * Each late frame, eases this object's rotation toward pitch xRot with zero yaw and roll, using
 * Slerp by turnTime times frame time.
 */
using UnityEngine;


public class camRotateTut : MonoBehaviour
{
    public float xRot = 6.5f;
    public float turnTime = 10.0f;

    void Start()
    {

    }

    void LateUpdate()
    {
        Quaternion target = Quaternion.Euler(new Vector3(xRot, 0, 0));

        transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * turnTime);
    }
}
