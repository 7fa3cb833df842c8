/*
 * Pauses and resumes an iTween by visibility, but when the object is off screen one second after
 * start it first enables a tweenQ component and only a second later disables the iTween. After
 * that, becoming visible or invisible turns the iTween on or off, on this object or its root as
 * notRoot selects, and only when tween is set.
 */
using UnityEngine;

public class turnoffInvisibleRef : MonoBehaviour
{

    public bool fawnmove;
    public bool tween;
    public bool notRoot;

    // Use this for initialization
    void Start()
    {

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
                    if (notRoot)
                    {
                        // tweenQ is enabled before the pause, and waitForTween disables the iTween
                        // one second later.
                        GetComponent<tweenQ>().enabled = true;
                        Invoke("waitForTween", 1f);
                    }
                    else
                    {
                        transform.root.GetComponent<tweenQ>().enabled = true;
                        Invoke("waitForTween", 1f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// On this object the iTween is looked up first and skipped if absent; the root's iTween is
    /// used directly.
    /// </summary>
    void waitForTween()
    {
        if (notRoot)
        {
            if (GetComponent<iTween>())
            {
                GetComponent<iTween>().enabled = false;
            }
        }
        else
        {
            transform.root.GetComponent<iTween>().enabled = false;
        }
    }

    /// <summary>
    /// On this object the toggle happens only if an iTween is present.
    /// </summary>
    void OnBecameVisible()
    {

        if (tween)
        {
            if (notRoot)
            {
                if (GetComponent<iTween>())
                {
                    GetComponent<iTween>().enabled = true;
                }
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
                if (GetComponent<iTween>())
                {
                    GetComponent<iTween>().enabled = false;
                }
            }
            else
            {
                transform.root.GetComponent<iTween>().enabled = false;
            }
        }
    }
}
