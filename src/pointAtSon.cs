using UnityEngine;

/// <summary>
/// Aims this object at target each frame and stretches the line's second point along local Z to 5×
/// the distance. At a distance of 4, the end point is (0,0,20).
/// </summary>
public class pointAtSon : MonoBehaviour
{
    public Transform target;
    public LineRenderer LR;
    
    // Start is called before the first frame update
    void Start()
    {
        LR = GetComponent<LineRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        // The line positions are assumed to be local, so rotating first makes local Z face the
        // target.
        transform.LookAt(target);

        float distance = Vector3.Distance(target.position, transform.position);

        Vector3 sideVector = new Vector3(0, 0, distance * 5);
        LR.SetPosition(1, sideVector);

    }
}
