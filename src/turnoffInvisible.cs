/*
 * Pauses an iTween, on this object or on its root, while this object's renderer is off screen, and
 * resumes it when the object comes back into view. All of this happens only when the tween flag is
 * set.
 */
using UnityEngine;

public class turnoffInvisible : MonoBehaviour
{

    public bool fawnmove;
    public bool tween;
    public bool notRoot;

    // Use this for initialization
    void Start()
    {

        // An object already out of view at this point has its tween paused here, because no
        // visibility change may arrive to do it.
        Invoke("waitForStart", 1f);
    }

    void waitForStart()
    {
        if (GetComponent<Renderer>())
        {
            if (!GetComponent<Renderer>().isVisible)
            {
                if (tween)
                {
                    // notRoot selects the iTween on this object; otherwise the one on the
                    // hierarchy's root is used.
                    if (notRoot)
                    {
                        GetComponent<iTween>().enabled = false;
                    }
                    else
                    {
                        transform.root.GetComponent<iTween>().enabled = false;
                    }
                }
            }
        }
    }

    void OnBecameVisible()
    {

        if (tween)
        {
            if (notRoot)
            {
                GetComponent<iTween>().enabled = true;
            }
            else
            {
                transform.root.GetComponent<iTween>().enabled = true;
            }
        }
    }

    void OnBecameInvisible()
    {

        if (tween)
        {
            if (notRoot)
            {
                GetComponent<iTween>().enabled = false;
            }
            else
            {
                transform.root.GetComponent<iTween>().enabled = false;
            }
        }
    }
}
