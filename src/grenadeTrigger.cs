/*
 * Acts as a sphere trap that captures the Dad or Boy character. When an active one enters its
 * trigger, it hides its meshes, starts fireworks and an explosion, and drops a copy of the scene's
 * glassSphere one unit above the character. It then freezes the character controllers, glides the
 * character to that copy, and sends the predator and the dog after them. Seven seconds later
 * reactivateDad and then reactivateDad2 restore control, reset the predator to roaming and destroy
 * the trap. Separately, startdestroy grows the sphere and arms its trigger, and destoyme blows it
 * up; the shared dead flag lets only one capture or explosion happen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class grenadeTrigger : MonoBehaviour
{
    private GameObject predator;
    private GameObject DadObject;
    private GameObject BoyObject;
    public GameObject explosion;
    public GameObject explosion2;
    public GameObject subSphere;
    public GameObject subSphere2;
    /// <summary>
    /// Set by a capture or by destoyme; once it is true, no further capture starts and projectiles
    /// are ignored.
    /// </summary>
    private bool dead;

    /// <summary>
    /// Looks up the characters and the predator by name once; every later step reads these
    /// references without looking them up again.
    /// </summary>
    private void Start()
    {
        DadObject = GameObject.Find("DadWalk3");
        BoyObject = GameObject.Find("BoyWalk3");
        predator = GameObject.Find("predator");
    }

    private void Update()
    {
    }

    private void OnTriggerEnter(Collider col)
    {
        // Matches on the root object's name, so a hit on any child collider of the character
        // counts, but only while that character's controller is not already deactivated, for
        // example by an earlier capture.
        if (((col.transform.root.name == "DadWalk3") && (!DadObject.GetComponent<ThidPersonExampleController>().deactivated)) || ((col.transform.root.name == "BoyWalk3") && (!BoyObject.GetComponent<ThidPersonExampleController>().deactivated)))
        {
            if (!dead)
            {
                dead = true;
                // Drops the 13-second destoyme queued by startdestroy, so the explosion path
                // cannot destroy the trap before reactivateDad2 runs at about 7.1 seconds.
                CancelInvoke("destoyme");
                Invoke("reactivateDad", 7f);

                GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit = true;
                GameObject.Find("Fireworks2").GetComponent<EllipsoidParticleEmitter>().emit = true;

                explosion.SetActive(true);

                subSphere.GetComponent<MeshRenderer>().enabled = false;
                if (subSphere2)
                {
                    subSphere2.GetComponent<MeshRenderer>().enabled = false;
                }
                GetComponent<MeshRenderer>().enabled = false;
                // Example: a character at (10, 0, 5) gets the sphere copy at (10, 1, 5).
                Vector3 tweenPos = col.transform.position + Vector3.up;
                GameObject clone = Instantiate(GameObject.Find("glassSphere"), tweenPos, col.transform.rotation) as GameObject;
                // The copy follows the character from here on. The MoveTo calls below read its
                // position now, and their 6.7 seconds finish just before the 7-second
                // reactivation.
                clone.transform.SetParent(col.transform);
                clone.GetComponent<glassSphereDestroy>().destroyMe();
                clone.tag = "sphereGlass";
                if (clone.GetComponent<AudioSource>())
                {
                    clone.GetComponent<AudioSource>().enabled = true;
                }

                // In piggyback mode both controllers freeze and only the Dad object is moved,
                // whichever character was hit; otherwise only the hit character is frozen and
                // moved.
                if ((col.transform.root.name == "BoyWalk3"))
                {
                    if (GameObject.Find("Button").GetComponent<hudBtns>().piggyback)
                    {
                        DadObject.GetComponent<ThidPersonExampleController>().deactivated = true;
                        BoyObject.GetComponent<ThidPersonExampleController>().deactivated = true;
                        iTween.MoveTo(GameObject.Find("DadWalk3"), clone.transform.position, 6.7f);
                    }
                    else
                    {
                        BoyObject.GetComponent<ThidPersonExampleController>().deactivated = true;
                        iTween.MoveTo(GameObject.Find("BoyWalk3"), clone.transform.position, 6.7f);
                    }

                    bool dead2;
                    bool eating;
                    // The dead and eating flags come from predatorMove when the object is named
                    // predator and from bigcatMove otherwise, but the chase orders below are
                    // always written to predatorMove.
                    if (predator.name == "predator")
                    {
                        dead2 = predator.GetComponent<predatorMove>().dead;
                        eating = predator.GetComponent<predatorMove>().eating;
                    }
                    else
                    {
                        dead2 = predator.GetComponent<bigcatMove>().dead;
                        eating = predator.GetComponent<bigcatMove>().eating;
                    }
                    // Points the predator at the Boy: it drops its other follow modes, leaves
                    // roaming and cross-fades to the Creeping animation.
                    if ((!dead2) && (!eating))
                    {
                        predator.GetComponent<predatorMove>().target = BoyObject.transform;
                        predator.GetComponent<predatorMove>().followDeer = false;
                        predator.GetComponent<predatorMove>().followDAd = true;
                        predator.GetComponent<predatorMove>().idle = false;
                        predator.GetComponent<predatorMove>().move = true;
                        predator.GetComponent<predatorMove>().roaming = false;
                        predator.GetComponent<Animation>().CrossFade("Creeping");
                    }
                }
                else
                {
                    if (GameObject.Find("Button").GetComponent<hudBtns>().piggyback)
                    {
                        DadObject.GetComponent<ThidPersonExampleController>().deactivated = true;
                        BoyObject.GetComponent<ThidPersonExampleController>().deactivated = true;
                        iTween.MoveTo(GameObject.Find("DadWalk3"), clone.transform.position, 6.7f);
                    }
                    else
                    {
                        DadObject.GetComponent<ThidPersonExampleController>().deactivated = true;
                        iTween.MoveTo(GameObject.Find("DadWalk3"), clone.transform.position, 6.7f);
                    }

                    // Unlike the Boy branch, this one requires a predatorMove component on the
                    // predator and also checks caughtprey; the chase target is the Boy's transform
                    // here as well.
                    if (predator.GetComponent<predatorMove>())
                    {
                        bool dead2;
                        bool eating;
                        bool caughtprey;

                        if (predator.name == "predator")
                        {
                            dead2 = predator.GetComponent<predatorMove>().dead;
                            eating = predator.GetComponent<predatorMove>().eating;
                            caughtprey = predator.GetComponent<predatorMove>().caughtprey;
                        }
                        else
                        {
                            dead2 = predator.GetComponent<bigcatMove>().dead;
                            eating = predator.GetComponent<bigcatMove>().eating;
                            caughtprey = predator.GetComponent<predatorMove>().caughtprey;
                        }
                        // The predator is only sent when dead, eating and caughtprey are all
                        // false.
                        if ((!dead2) && (!eating) && (!caughtprey))
                        {
                            predator.GetComponent<predatorMove>().target = BoyObject.transform;
                            predator.GetComponent<predatorMove>().followDeer = false;
                            predator.GetComponent<predatorMove>().followDAd = true;
                            predator.GetComponent<predatorMove>().idle = false;
                            predator.GetComponent<predatorMove>().move = true;
                            predator.GetComponent<predatorMove>().roaming = false;
                            predator.GetComponent<Animation>().CrossFade("Creeping");
                        }
                    }
                }

                // The dog is sent to follow the captured collider's transform, with its other
                // follow modes cleared.
                GameObject.Find("dog_01").GetComponent<dogMove>().target = col.transform;
                GameObject.Find("dog_01").GetComponent<dogMove>().followDrone = false;
                GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = true;
                GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                GameObject.Find("dog_01").GetComponent<dogMove>().followObj = false;

                //hack to disable escapeplan tasks during trap animation
                GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
                GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
                GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
            }
        }
        else
        {
            // Anything that is not an unlocked character falls through here; only a projectile tag
            // has an effect, and only before a capture: it blows the sphere up at once.
            if (col.transform.tag == "dog_01")
            {
                //do nothing dog
            }
            else
            
                if ((col.transform.tag == "projectile") && (!dead))
                {
                    // destoyme sets dead itself, so a second projectile arriving before the trap
                    // is gone does nothing.
                    Invoke("destoyme", 0f);
                }
                else
                    if (col.transform.root.name == "Horse")
                {
                    //do nothing horse
                }
                else
                    if (col.transform.root.name == "petHorse")
                    {
                        //do nothing horse
                    }
        }
    }

    /// <summary>
    /// Starts the explosion path: the sphere loses its Rigidbody, grows by 6 units on each axis
    /// over 0.5 seconds, and becomes a trigger when growth ends. It destroys itself 13 seconds
    /// later unless a capture cancels that.
    /// </summary>
    public void startdestroy()
    {
        //child explosion particles
        explosion2.transform.SetParent(null);

        // explosion2 is detached first so it keeps its world position and is not taken along when
        // the sphere is scaled and later destroyed.
        explosion2.SetActive(true);

        //removerigibody
        Destroy(GetComponent<Rigidbody>());

        //scale up
        iTween.ScaleAdd(gameObject, iTween.Hash("x", 6, "y", 6, "z", 6, "time", 0.5f, "easeType", "inear", "loopType", "none"));

        // The 0.5 seconds match the scale tween's time, so the trigger is armed once the sphere
        // has reached full size.
        Invoke("Triggerme", 0.5f);
        Invoke("destoyme", 13f);

        //sfx
        if (GetComponent<AudioSource>())
        {
            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// After this the sphere collider reports overlaps through OnTriggerEnter instead of blocking
    /// bodies.
    /// </summary>
    private void Triggerme()
    {
        GetComponent<SphereCollider>().isTrigger = true;
    }

    /// <summary>
    /// Explodes the trap: hides all meshes, detaches and shows the explosion, and destroys the
    /// object 3 seconds later through destoyme2. Setting dead blocks any later capture, and any
    /// startdestroy still queued by Invoke is cancelled.
    /// </summary>
    private void destoyme()
    {
        Invoke("destoyme2", 3f);
        CancelInvoke("startdestroy");

        dead = true;
        subSphere.GetComponent<MeshRenderer>().enabled = false;
        if (subSphere2)
        {
            subSphere2.GetComponent<MeshRenderer>().enabled = false;
        }
        GetComponent<MeshRenderer>().enabled = false;

        // Detached so that Destroy on this object does not take the explosion with it.
        explosion.transform.SetParent(null);
        explosion.SetActive(true);
    }

    private void destoyme2()
    {
        Destroy(gameObject);
    }

    /// <summary>
    /// Runs 7 seconds after a capture. It unfreezes both characters, then leaves the rest of the
    /// reset to reactivateDad2 0.1 seconds later.
    /// </summary>
    private void reactivateDad()
    {
        DadObject.GetComponent<ThidPersonExampleController>().deactivated = false;
        BoyObject.GetComponent<ThidPersonExampleController>().deactivated = false;

        Invoke("reactivateDad2", 0.1f);
    }

    /// <summary>
    /// Stops the fireworks and resets the predator to plain roaming through whichever of
    /// predatorMove or lionMove it carries. It unfreezes both characters in every branch, then
    /// destroys the trap.
    /// </summary>
    private void reactivateDad2()
    {
        GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit = false;
        GameObject.Find("Fireworks2").GetComponent<EllipsoidParticleEmitter>().emit = false;

        if (predator.GetComponent<predatorMove>() != null)
        {
            DadObject.GetComponent<ThidPersonExampleController>().deactivated = false;
            BoyObject.GetComponent<ThidPersonExampleController>().deactivated = false;
            predator.GetComponent<predatorMove>().followDeer = false;
            predator.GetComponent<predatorMove>().huntDeer = false;
            predator.GetComponent<predatorMove>().followDAd = false;
            predator.GetComponent<predatorMove>().attack = false;
            predator.GetComponent<predatorMove>().idle = false;
            predator.GetComponent<predatorMove>().move = true;
            predator.GetComponent<predatorMove>().roaming = true;
            DadObject.GetComponent<ThidPersonExampleController>().deactivated = false;
            BoyObject.GetComponent<ThidPersonExampleController>().deactivated = false;
        }
        else if (predator.GetComponent<lionMove>() != null)
        {
            DadObject.GetComponent<ThidPersonExampleController>().deactivated = false;
            BoyObject.GetComponent<ThidPersonExampleController>().deactivated = false;
            predator.GetComponent<lionMove>().followDeer = false;
            predator.GetComponent<lionMove>().huntDeer = false;
            predator.GetComponent<lionMove>().followDAd = false;
            predator.GetComponent<lionMove>().attack = false;
            predator.GetComponent<lionMove>().idle = false;
            predator.GetComponent<lionMove>().move = true;
            predator.GetComponent<lionMove>().roaming = true;
            DadObject.GetComponent<ThidPersonExampleController>().deactivated = false;
            BoyObject.GetComponent<ThidPersonExampleController>().deactivated = false;
        }
        else
        {
            DadObject.GetComponent<ThidPersonExampleController>().deactivated = false;
            BoyObject.GetComponent<ThidPersonExampleController>().deactivated = false;
        }

        // The capture path ends here; the pending destoyme was cancelled when the capture began.
        Destroy(gameObject);
    }
}
