/*
 * Publishes this object's X and Z world position as global shader floats every frame.
 */
using UnityEngine;

public class bendGrass : MonoBehaviour
{
    void Update()
    {
        Shader.SetGlobalFloat("_obsx", transform.position.x);
        Shader.SetGlobalFloat("_obsy", transform.position.z);
    }
}
