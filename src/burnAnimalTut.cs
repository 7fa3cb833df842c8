using UnityEngine;

/// <summary>
/// Tutorial version of the fire: always lit, and it also calls the tutorial's dogon step.
/// </summary>
public class burnAnimalTut : MonoBehaviour
{
    private Vector3 bonny;
    GameObject animalObj;
	// Use this for initialization
	void Start ()
	{
	
	}
    void OnTriggerEnter(Collider col)
    {
        // burn the animals collider if fawn or zebra.
        if (col.gameObject.name == "fawn" || col.gameObject.name == "zebra")
        {
            // Moving animals (with fawnMove) are not burned.
            if (col.GetComponent<fawnMove>() == null)
            {


                // if he is carrying an animal then burn the animal he's carrying.
                if (GameObject.Find("Button").GetComponent<hudBtns>().carrying)
                {
                    // Carried: destroyed after about 2 s via letgoAnimal; otherwise after 1 s.
                    animalObj = col.gameObject;
                    Invoke("letgoAnimal", 1f);
                    GameObject.Find("Button").GetComponent<hudBtns>().carryObject();
                    GameObject.Find("DadWalk3").GetComponent<Animation>().Stop();
                }
                else
                {
                    // animalObj keeps only the latest animal; an earlier one still pending is not
                    // destroyed.
                    animalObj = col.gameObject;
                    // stop him carrying anything since he has now burned the animal and doesnt need to carry it.
                    GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().carry = false;
                    Invoke("destroyAnimal", 1f);
                }
                // make the animales position the same as this
                col.transform.position = transform.position;

                // After a burn the dog stops chasing deer and follows the dad.
                GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = true;








       float random;
       float random2;

       // Only one bowl here; Random.Range(2, 3) on ints always returns 2.
       random = Random.Range(-3, 3);
       random2 = Random.Range(2, 3);
       // place a food bowl near the fire.
       bonny = new Vector3(transform.position.x + random, transform.position.y - 0.2f, transform.position.z - random2);
       // The "foodBowl" template must exist in the scene or Instantiate fails.
       GameObject SmokePuff = Instantiate(GameObject.Find("foodBowl"), bonny, transform.rotation);


       // Moves the tutorial forward; requires an object named "Button 7" with tutBtns.
       GameObject.Find("Button 7").GetComponent<tutBtns>().dogon();
                // if the predator was following the burned animal then send it back to roaming.
                Transform followtarget;


                // Only a predator hunting this exact animal is sent back to roaming.
                followtarget = GameObject.Find("predator").GetComponent<predatorMove>().target;
                // if the target object is equal to the animal.
                if (followtarget == col.gameObject.transform)
                {

                    // Clear every chase state before setting roaming so no old hunt resumes.
                    GameObject.Find("predator").GetComponent<predatorMove>().followDAd = false;
                    GameObject.Find("predator").GetComponent<predatorMove>().followDeer = false;
                    GameObject.Find("predator").GetComponent<predatorMove>().eating = false;
                    GameObject.Find("predator").GetComponent<predatorMove>().huntDeer = false;
                    GameObject.Find("predator").GetComponent<predatorMove>().caughtprey = false;
                    GameObject.Find("predator").GetComponent<predatorMove>().roaming = true;
                    GameObject.Find("predator").GetComponent<predatorMove>().target = null;
                    GameObject.Find("predator").GetComponent<predatorMove>().move = true;
                    // The pending eat is cancelled because its target is about to be destroyed.
                    GameObject.Find("predator").GetComponent<predatorMove>().CancelInvoke("starteating");
                    // Roaming headings restart at once, at the predator's own interval.
                    GameObject.Find("predator").GetComponent<predatorMove>().InvokeRepeating("NewHeadingRoutine", 0f, GameObject.Find("predator").GetComponent<predatorMove>().directionChangeInterval);

                }
            }
        }

        // if the dad walks into the fire
        if (col.gameObject.name == "DadWalk3")
        {
            // if this dude is carrying animals then burn his animal.
            if (GameObject.Find("Button").GetComponent<hudBtns>().carrying)
            {
                // carryingThisobj must be set whenever carrying is true, or this throws.
                if (GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj.name == "fawn" || GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj.name == "zebra")
                {
                    float random;
                    float random2;

                    // x offset is -3 to 2 and z always 2, so the bowl sits behind the fire.
                    random = Random.Range(-3, 3);
                    random2 = Random.Range(2, 3);
                    // place a food bowl near the fire.
                    bonny = new Vector3(transform.position.x + random, transform.position.y - 0.2f, transform.position.z - random2);
                    GameObject SmokePuff = Instantiate(GameObject.Find("foodBowl"), bonny, transform.rotation);


                    GameObject newObj;


                    newObj = GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj;
                    animalObj = newObj.gameObject;
                    // The carried animal is destroyed 2 s later, after letgoAnimal's extra second.
                    Invoke("letgoAnimal", 1f);

                    // The dad drops the animal first so it is no longer held when destroyed.
                    GameObject.Find("Button").GetComponent<hudBtns>().carryObject();
                    GameObject.Find("DadWalk3").GetComponent<Animation>().Stop();
                    // The tutorial step moves forward for a carried burn as well as an animal
                    // entering.
                    GameObject.Find("Button 7").GetComponent<tutBtns>().dogon();

                    // make the animales position the same as this
                    newObj.transform.position = transform.position; ;


                    GameObject.Find("dog_01").GetComponent<dogMove>().followDeer = false;
                    GameObject.Find("dog_01").GetComponent<dogMove>().followDAd = true;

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


                // Walking into the tutorial fire with a torch relights the torch.
                col.GetComponent<ThidPersonExampleController>().torching.GetComponent<torchTrigger>().reStarttorch();
            }
        }
    }
    void letgoAnimal()
    {

        Invoke("destroyAnimal", 1f);
    }
    // destroys an animal
    void destroyAnimal()
    {
        if (animalObj != null)
        {
            Destroy(animalObj);
        }


        GameObject.Find("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0); ;
        GameObject.Find("CarryBtn").GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
    }

}
