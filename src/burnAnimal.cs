using UnityEngine;

/// <summary>
/// Fire trigger: when lit it burns fawns and zebras into food bowls and resets the dog and
/// predator; when unlit it shows the start-fire popup to the dad.
/// </summary>
public class burnAnimal : MonoBehaviour
{
    private Vector3 bonny;
    GameObject animalObj;
    public GameObject smoke;
    public GameObject fireObj; // the fire this object lights.
    public bool fireOn;
	// Use this for initialization
	void Start ()
	{
        // use the first child as the fire if none is assigned.
        if (!fireObj)
        {
            // Needs at least one child; with no child and no assigned fire, GetChild(0) throws and
            // Start stops here.
            fireObj = gameObject.transform.GetChild(0).gameObject;
        }
        // make sure fire is not lit at the begining.
        if (fireOn == false)
        {
            // A fire marked on in the Inspector keeps its child active, so scenes can start with
            // it already lit.
            fireObj.SetActive(false);
        }
	}
    void OnTriggerEnter(Collider col)
    {
        // Animals entering an unlit fire are ignored entirely; only the dad branch below runs.
        if(fireOn)
        {
            // if the fire is on then burn the animals collider if fawn or zebra.
            if (col.gameObject.name == "fawn" || col.gameObject.name == "zebra")
            {
                // Only animals without a fawnMove component burn, so a moving fawn or zebra walks
                // through the fire unharmed.
                if (col.GetComponent<fawnMove>() == null)
                {
                    // Three bowls are placed 0.1 s apart, one per Invoke; each call picks its own
                    // random offset.
                    Invoke("randomFood", 0.1f);
                    Invoke("randomFood", 0.2f);
                    Invoke("randomFood", 0.3f);

                    // if he is carrying an animal then burn the animal he's carrying.
                    if (GameObject.Find("Button").GetComponent<hudBtns>().carrying)
                    {
                        // Carried case: destruction goes through letgoAnimal, so the animal is
                        // destroyed about 2 s after entry instead of 1 s.
                        animalObj = col.gameObject;
                        Invoke("letgoAnimal", 1f);
                        // carryObject is called here to make the dad drop the animal before it is
                        // destroyed.
                        GameObject.Find("Button").GetComponent<hudBtns>().carryObject();
                        GameObject.Find("DadWalk3").GetComponent<Animation>().Stop();
                    }
                    else
                    {
                        // animalObj holds only one animal, so a second burn within the delay
                        // replaces it and the first is never destroyed here.
                        animalObj = col.gameObject;
                        // stop him carrying anything since he has now burned the animal and doesnt need to carry it.
                        GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().carry = false;
                        // Not carried: destroyed after 1 s.
                        Invoke("destroyAnimal", 1f);
                    }
                    // make the animales position the same as this
                    col.transform.position = transform.position;
                    // if smoke is attached then start smoke.
                    if (smoke != null)
                    {
                        // The same emitter is switched off again in destroyAnimal when the animal
                        // is removed.
                        smoke.GetComponent<EllipsoidParticleEmitter>().emit = true;
                        smoke.GetComponent<AudioSource>().Play();
                    }


                    // The dog stops chasing deer and goes back to following the dad after any
                    // burn.
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = true;


                    // if the predator was following the burned animal then send it back to roaming.
                    Transform followtarget;


                    // Throws if no object named "predator" with predatorMove is in the scene.
                    followtarget = GameObject.Find("predator").GetComponent<predatorMove>().target;
                    // if the target object is equal to the animal.
                    if (followtarget == col.gameObject.transform)
                    {

                        // Every chase and eat flag is cleared before roaming is set, so the
                        // predator cannot resume the hunt on a stale flag.
                        GameObject.Find("predator").GetComponent<predatorMove>().followDAd = false;
                        GameObject.Find("predator").GetComponent<predatorMove>().followDeer = false;
                        GameObject.Find("predator").GetComponent<predatorMove>().eating = false;
                        GameObject.Find("predator").GetComponent<predatorMove>().huntDeer = false;
                        GameObject.Find("predator").GetComponent<predatorMove>().caughtprey = false;
                        GameObject.Find("predator").GetComponent<predatorMove>().roaming = true;
                        GameObject.Find("predator").GetComponent<predatorMove>().target = null;
                        GameObject.Find("predator").GetComponent<predatorMove>().move = true;
                        // Cancels the pending eat so it does not fire on an animal that no longer
                        // exists.
                        GameObject.Find("predator").GetComponent<predatorMove>().CancelInvoke("starteating");
                        // Restarts the roaming heading changes immediately, repeating at the
                        // predator's own interval.
                        GameObject.Find("predator").GetComponent<predatorMove>().InvokeRepeating("NewHeadingRoutine", 0f, GameObject.Find("predator").GetComponent<predatorMove>().directionChangeInterval);

                    }


                }
            }
        }


        // start fire that will burn the animals
        if (col.gameObject.name == "DadWalk3")
        {
            // Unlit: register this fire with the HUD so its button lights this fire, and show the
            // popup.
            if (!fireOn)
            {
                // Cancel any earlier fade timer so re-entering restarts the full 15 s display.
                CancelInvoke("noPopupTimer");
                GameObject.Find("Button").GetComponent<hudBtns>().fireObj = gameObject;
                GameObject.Find("poupStartFire").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(1, 0.4f, false);
                // Scale is reset to 1 because startFire hides the popup by scaling it to zero.
                GameObject.Find("poupStartFire").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                // The popup fades out after 15 s even if the dad stays inside the trigger.
                Invoke("noPopupTimer", 15f);
            }
            else 
            {
                // if this dude is carrying animals then burn his animal.
                if (GameObject.Find("Button").GetComponent<hudBtns>().carrying)
                {
                    // Only a carried fawn or zebra is burned; carryingThisobj must be set whenever
                    // carrying is true.
                    if(GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj.name == "fawn" || GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj.name == "zebra" )
                     {
                         float random;
                         float random2;

                         // The int overload gives x offsets of -3 to 2 and a z offset of always 2,
                         // so the bowl lands 2 units toward -z.
                         random = Random.Range(-3, 3);
                         random2 = Random.Range(2, 3);
                         // place a food bowl near the fire.
                         bonny = new Vector3(transform.position.x + random, transform.position.y - 0.2f, transform.position.z - random2);
                         // Clones the first object named "foodBowl" in the scene; that template
                         // must stay in the scene.
                         GameObject SmokePuff = Instantiate(GameObject.Find("foodBowl"), bonny, transform.rotation);


                         GameObject newObj;

                         
                             newObj = GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj;
                             animalObj = newObj.gameObject;
                             Invoke("letgoAnimal", 1f);

                             GameObject.Find("Button").GetComponent<hudBtns>().carryObject();
                             GameObject.Find("DadWalk3").GetComponent<Animation>().Stop();

                             // Stops the dropped animal colliding with the dad while it is moved
                             // into the fire.
                             Physics.IgnoreCollision(newObj.GetComponent<Collider>(), GameObject.Find("DadWalk3").GetComponent<Collider>());
                             Physics.IgnoreCollision(newObj.GetComponent<Collider>(), GameObject.Find("DadWalk3").GetComponent<CharacterController>());

                                                       
                        // make the animales position the same as this
                           newObj.transform.position = transform.position;;


                           GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                           GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = true;


                            // if smoke is attached then start smoke.
                          if (smoke != null)
                           {
                            // This path starts the smoke but plays no sound, unlike the
                            // animal-entry path.
                            smoke.GetComponent<EllipsoidParticleEmitter>().emit = true;
                           }


                          // if the predator was following the burned animal then send it back to roaming.
                          Transform followtarget; 


                          followtarget = GameObject.Find("predator").GetComponent<predatorMove>().target;
                          // if the target object is equal to the animal.
                          if (followtarget == newObj.gameObject.transform)
                          {

                           GameObject.Find("predator").GetComponent<predatorMove>().followDAd = false;
                           GameObject.Find("predator").GetComponent<predatorMove>().followDeer = false;
                           GameObject.Find("predator").GetComponent<predatorMove>().eating = false;
                           GameObject.Find("predator").GetComponent<predatorMove>().huntDeer = false;
                           GameObject.Find("predator").GetComponent<predatorMove>().caughtprey = false;
                           GameObject.Find("predator").GetComponent<predatorMove>().roaming = true;
                           GameObject.Find("predator").GetComponent<predatorMove>().target = null;
                           GameObject.Find("predator").GetComponent<predatorMove>().move = true;
                           GameObject.Find("predator").GetComponent<predatorMove>().CancelInvoke("starteating");
                           GameObject.Find("predator").GetComponent<predatorMove>().InvokeRepeating("NewHeadingRoutine", 0f, GameObject.Find("predator").GetComponent<predatorMove>().directionChangeInterval);

                          }


                         }
                }

                // if interactiong with the dad
                if (col.GetComponent<ThidPersonExampleController>().torching)
                {


                    // Entering a lit fire with a torch relights the torch.
                    col.GetComponent<ThidPersonExampleController>().torching.GetComponent<torchTrigger>().reStarttorch();
                }
            }
        }
    }

    /// <summary>
    /// The dad leaving an unlit fire unregisters it from the HUD and fades the popup; a lit fire
    /// leaves the HUD alone.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (fireOn == false && col.gameObject.name == "DadWalk3")
        {
            GameObject.Find("Button").GetComponent<hudBtns>().fireObj = null;
            GameObject.Find("poupStartFire").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0, 0.4f, false);
        }
    }
    /// <summary>
    /// Adds one extra second before destruction, giving 2 s in total from entry.
    /// </summary>
    void letgoAnimal()
    {

        Invoke("destroyAnimal", 1f);
    }
    // destroys an animal
    void destroyAnimal()
    {
        if (animalObj != null)
        {
            // Also covers an animal already destroyed elsewhere, which Unity reports as null.
            Destroy(animalObj);
        }
        // stop smoke effect
        if (smoke != null)
        {
            smoke.GetComponent<EllipsoidParticleEmitter>().emit = false;

        }

        // Hides the carry popup and button because nothing is left to carry.
        GameObject.Find("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0); ;
        GameObject.Find("CarryBtn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
    }


    /// <summary>
    /// Lights the fire once; repeated calls do nothing.
    /// </summary>
    public void startFire()
    {
        if (fireOn == false)
        {
            fireObj.SetActive(true);
            fireOn = true;
            // Clearing the HUD reference stops the button from lighting this fire again.
            GameObject.Find("Button").GetComponent<hudBtns>().fireObj = null;
            GameObject.Find("poupStartFire").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
        }
    }
    /// <summary>
    /// Fades the popup over 1 s, slower than the 0.4 s fade on exit.
    /// </summary>
    void noPopupTimer()
    {
        GameObject.Find("poupStartFire").GetComponent<UnityEngine.UI.Image>().CrossFadeAlpha(0, 1, false);

    }
    /// <summary>
    /// Places one food bowl near the fire; x offset is -3 to 2, z is always 2 units behind.
    /// </summary>
    void randomFood()
    {
        float random;
        float random2;

        random = Random.Range(-3, 3);
        random2 = Random.Range(2, 3);
        // place a food bowl near the fire.
        bonny = new Vector3(transform.position.x + random, transform.position.y - 0.2f, transform.position.z - random2);
        GameObject SmokePuff = Instantiate(GameObject.Find("foodBowl"), bonny, transform.rotation);
    }
}
