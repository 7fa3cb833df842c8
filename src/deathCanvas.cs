using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Resets the level after a death or a checkpoint restart: respawns the characters, clears carried
/// items and spawned hazards, and calms the enemies. Both reset methods are private and are not
/// called in this file.
/// </summary>
public class deathCanvas : MonoBehaviour
{

    /// <summary>
    /// resurrect reads this and may reassign it. It must be set before resurrect runs, or the
    /// respawnScript check throws.
    /// </summary>
    public GameObject col; //the colaider the deathcanvas was triggered by
    public AudioClip deathSFX;   //sfx that play when this canvas is turned on
    GameObject boundy; //dad golem
    GameObject boundy2; //kid golem
    GameObject boundy3; //hudbutton 
    public GameObject zzz;
    bool setText = false;

    private void Awake()
    {
        // The canvas starts fully transparent so it shows nothing until something fades it in.
        GetComponent<CanvasRenderer>().SetAlpha(0.0f);
        // These lookups run once in Awake. If DadWalk3 or BoyWalk3 is missing here, the name
        // comparisons in resurrect throw, because only boundy3 is looked up again later.
        boundy = GameObject.Find("DadWalk3"); //assign gameObjects to boundy, boundy2, and boundy3
        boundy2 = GameObject.Find("BoyWalk3");
        boundy3 = GameObject.Find("Button");

        //set door text to match the open settings
        if (setText == false) 
        {
            // setText is false on every new instance, so additionalSetup runs once per Awake. That
            // means once per time this component is loaded, and it requires SetupObj to exist in
            // the scene.
            setText = true;
            //call text from the qualitySetup
            //show current door openness
            GameObject.Find("SetupObj").GetComponent<qualitySetup>().additionalSetup();
        }
    }


    //resurrect method
    private void resurrect()
    {
        // A paused or slowed game is put back to normal speed so the fades and physics below run
        // in real time.
        Time.timeScale = 1f;           //conserve set timeScale
        if (!boundy3) //if one of the boundaries is null, find them.
        {
            boundy3 = GameObject.Find("Button");
        }

        // Only objects with a respawnScript are respawned and get the enemy reset. The sticky spot
        // and evil dad cleanup after this block runs for any collider.
        if (col.GetComponent<respawnScript>() != null) //if the collider has a respawn script component
        {
            // The match is by name, so a different object named like DadWalk3 also takes this
            // branch.
            if (col.gameObject.name == boundy.name) //if the character touching the death platform is dad
            {
                col.GetComponent<ThidPersonExampleController>().deactivated = false; //reactivate collider
                GameObject.Find("Button").GetComponent<hudBtns>().dead = false;
                col.GetComponent<ThidPersonExampleController>().ladder = false;

                GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(0f, 3f, false); //fade the death canvas to alpha 0
                GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true; //turn on hud activation buttons
                GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = false; //turn off death canvas 

                boundy.GetComponent<Animation>().Play("forward"); //fall animation
                // The crate is dropped through carryObject with fanCrateDeath set, so the drop
                // takes the death path rather than a normal put-down.
                if (boundy3.GetComponent<hudBtns>().carrying == true) //if dad is carrying
                {
                    boundy3.GetComponent<hudBtns>().fanCrateDeath = true; //fan crate method
                    boundy3.GetComponent<hudBtns>().carryObject(); //drop crate
                }

                if (col.gameObject.GetComponent<CharacterMotor>() != null) //reset dad characters velocity
                {
                    col.GetComponent<CharacterMotor>().movement.velocity = new Vector3();
                }
                if (col.gameObject.GetComponent<iTween>() != null) //stop dad water slip
                {
                    // Removing the iTween component ends any tween still moving dad, so it cannot
                    // pull him away from the respawn point.
                    Destroy(col.gameObject.GetComponent<iTween>()); //destroy for dad
                }
                if (col.gameObject.GetComponent<reverseBehavior>()) //if dad has reverse - colliders on their game object
                {
                    // Recorded positions are cleared first, so a playback that is stopped next has
                    // no old path left to resume.
                    col.gameObject.GetComponent<reverseBehavior>().clearAll(); //clear all colliders back to time.now
                    if (col.gameObject.GetComponent<reverseBehavior>().playing == true) //if the colliders are playing them back, stop
                    {   
                        col.gameObject.GetComponent<reverseBehavior>().stopPlayback();
                    }
                }
                if (boundy3.GetComponent<hudBtns>().aimlocked == true) //if dad is locked in an aim and using turret arrows, unlock his aim.
                {
                    boundy3.GetComponent<hudBtns>().debowedAimBtn();
                }

                if (zzz != null) //make any active zzz's stop
                {
                    zzz.GetComponent<ParticleSystem>().Stop();
                }


                if (GameObject.Find("Button").GetComponent<hudBtns>().bowed == true) //if dad is using the bow, set him to not bowed state
                    { GameObject.Find("Button").GetComponent<hudBtns>().bowedBtn(); }

                //place all hud buttons back to size 0
                GameObject.Find("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
                GameObject.Find("poupLadder").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
                GameObject.Find("poupCarry").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
                GameObject.Find("poupPush").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
                GameObject.Find("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
                GameObject.Find("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
            }

            if (col.gameObject.name == boundy2.name) //if it's the kid falling in water that triggers restart button 
            {
                Debug.Log("saaaaasddds");
                GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(0f, 3f, false); //fade the death canvas to alpha 0
                GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true; //turn on hud activation buttons
                GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = false; //turn off death canvas                                                      

                GameObject.Find("BoyWalk3").GetComponent<Animation>().Play("forward");  //fall animation for kid

                
                // When dad carries the kid, col is switched to dad. The velocity, reverse,
                // controller and respawn steps below then act on dad, and the kid's own controller
                // is not reactivated here.
                if (boundy3.GetComponent<hudBtns>().carryingBoy == true) //if dad was carrying kid,
                {
                    //set collider back to dad
                    col = boundy;
                }
                else //if dad wasn't carrying kid
                {
                    //reset position of dad model
                    boundy.gameObject.transform.position = boundy.GetComponent<respawnScript>().respawnAreaObject.transform.position;
                    // The respawn line after this branch moves col again, so in this branch dad is
                    // placed here and the kid is placed there.
                    boundy.gameObject.transform.rotation = boundy.GetComponent<respawnScript>().respawnAreaObject.transform.rotation;
                }


                if (col.gameObject.GetComponent<CharacterMotor>() != null) //reset kid characters velocity
                {
                    col.GetComponent<CharacterMotor>().movement.velocity = new Vector3();
                }

                if (col.gameObject.GetComponent<reverseBehavior>()) //if dad has reverse - colliders on their game object
                {
                    col.gameObject.GetComponent<reverseBehavior>().clearAll(); //clear all colliders back to time.now
                    if (col.gameObject.GetComponent<reverseBehavior>().playing == true) //if the colliders are playing them back, stop
                    {
                        col.gameObject.GetComponent<reverseBehavior>().stopPlayback();
                    }
                }

                //make zzz stop on the child
                if (zzz != null)
                {
                    zzz.GetComponent<ParticleSystem>().Stop();
                }

                //unlock the player controller for kid
                col.GetComponent<ThidPersonExampleController>().deactivated = false;
                GameObject.Find("Button").GetComponent<hudBtns>().dead = false;
            }

            //set player back to angel space desired above spawn
            col.gameObject.transform.position = col.GetComponent<respawnScript>().respawnAreaObject.transform.position;
            col.gameObject.transform.rotation = col.GetComponent<respawnScript>().respawnAreaObject.transform.rotation;

            //set camera position lower
            GameObject.Find("MainCam").transform.position = new Vector3(GameObject.Find("MainCam").transform.position.x, GameObject.Find("MainCam").transform.position.y + 50, GameObject.Find("MainCam").transform.position.z);

            //sleep and wake up rigidbody - if there is  a collider that has physics component
            if (col.gameObject.GetComponent<Rigidbody>() != null)
            {
                // Toggling isKinematic on and off, zeroing velocities, then Sleep and WakeUp
                // removes any momentum left from before the teleport while keeping the body
                // simulated.
                col.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                col.gameObject.GetComponent<Rigidbody>().isKinematic = false;

                col.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                col.gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0); //make sure there's no velocity

                col.gameObject.GetComponent<Rigidbody>().Sleep();
                col.gameObject.GetComponent<Rigidbody>().WakeUp();
            }



            //cancel all enemy behaviors after resetting
            //predators
            GameObject[] predators = GameObject.FindGameObjectsWithTag("predator");
            for (int i = 0; i < predators.Length; i++)
            {
                if (predators[i].GetComponent<predatorMove>())
                {
                    // Predators in a group attack keep chasing. Only solo predators go back to
                    // roaming.
                    if ( predators[i].GetComponent<predatorMove>().groupAttack == false)
                    {
                        predators[i].GetComponent<predatorMove>().followDAd = false;
                        predators[i].GetComponent<predatorMove>().roaming = true;
                        predators[i].GetComponent<predatorMove>().running = false;   
                    }
                }
            }

            //mech enemies
            GameObject[] mech = GameObject.FindGameObjectsWithTag("mech");
            for (int i = 0; i < mech.Length; i++)
            {
                if (mech[i].GetComponent<MechMove>())
                {
                    
                    mech[i].GetComponent<MechMove>().followDAd = false;
                    mech[i].GetComponent<MechMove>().roaming = true;
                    mech[i].GetComponent<MechMove>().running = false;                    
                }
            }

            //odor drone 
            GameObject[] droneOdor = GameObject.FindGameObjectsWithTag("drone");
            for (int i = 0; i < droneOdor.Length; i++)
            {
                if (droneOdor[i].GetComponent<droneMove>())
                {

                    droneOdor[i].GetComponent<droneMove>().followDad = false;
                    droneOdor[i].GetComponent<droneMove>().followBoy = false;
                }
            }

            //Spider
            GameObject[] spider = GameObject.FindGameObjectsWithTag("spider");
            for (int i = 0; i < spider.Length; i++)
            {
                if (spider[i].GetComponent<spiderMove>())
                {

                    spider[i].GetComponent<spiderMove>().followDAd = false;
                    spider[i].GetComponent<spiderMove>().roaming = true;
                    spider[i].GetComponent<spiderMove>().running = false;
                }
            }

            //seeker turrets destroy all spawned 
            GameObject[] turretSeeker = GameObject.FindGameObjectsWithTag("seeker");
            for (int i = 0; i < turretSeeker.Length; i++)
            {
                // Only seekers whose turretArrow is enabled are destroyed. This throws if a
                // seeker-tagged object has no turretArrow.
                if (turretSeeker[i].GetComponent<turretArrow>().enabled == true)
                {
                    Destroy(turretSeeker[i]);
                }
            }
        }

        //destroy all sticky spots that have been spawned at this point
        GameObject[] stickySpot = GameObject.FindGameObjectsWithTag("sphereGlass");
        for (int i = 0; i < stickySpot.Length; i++)
        {
            Destroy(stickySpot[i]);
        }

        //evil dad restart for if he's holding the kid.
        GameObject[] evilDads = GameObject.FindGameObjectsWithTag("evilDad");
        for (int i = 0; i < evilDads.Length; i++)
        {
            if (evilDads[i].GetComponent<navFollow>())
            {
                if (evilDads[i].GetComponent<navFollow>().holdingKid == true)
                {
                    //relase
                    evilDads[i].GetComponent<navFollow>().relase();
                    // The kid is sent back to his own respawn only if dad is not carrying him, so
                    // a carried kid stays with dad.
                    if (boundy3.GetComponent<hudBtns>().carryingBoy == false)
                    {
                        //place boy back at boy respawn
                        GameObject.Find("BoyWalk3").gameObject.transform.position = GameObject.Find("BoyWalk3").GetComponent<respawnScript>().respawnAreaObject.transform.position;
                        GameObject.Find("BoyWalk3").gameObject.transform.rotation = GameObject.Find("BoyWalk3").GetComponent<respawnScript>().respawnAreaObject.transform.rotation;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Does the same reset as resurrect but for both characters, without needing a triggering
    /// collider. Unlike resurrect, it does not destroy seeker turrets and does not move the camera.
    /// </summary>
    private void restartCheckpoint()
    {
        Time.timeScale = 1f;
        if (!boundy3) //if one of the boundaries is null, find them.
        {
            boundy3 = GameObject.Find("Button");
        }

        if (boundy3.GetComponent<hudBtns>().carrying == true) //if dad is carrying
        {
            boundy3.GetComponent<hudBtns>().fanCrateDeath = true; //fan crate method
            boundy3.GetComponent<hudBtns>().carryObject(); //drop crate
        }

        // Each GameObject.Find here is a separate scene search. DadWalk3 and BoyWalk3 must exist
        // or these calls throw.
        if (GameObject.Find("DadWalk3").gameObject.GetComponent<CharacterMotor>() != null) //reset dad characters velocity
        {
            GameObject.Find("DadWalk3").GetComponent<CharacterMotor>().movement.velocity = new Vector3();
        }
        if (GameObject.Find("DadWalk3").gameObject.GetComponent<iTween>() != null) //stop dad water slip
        {
            Destroy(GameObject.Find("DadWalk3").gameObject.GetComponent<iTween>()); //destroy for dad
        }

        GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().deactivated = false; //reactivate collider
        GameObject.Find("Button").GetComponent<hudBtns>().dead = false;
        GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().ladder = false;

        //place all hud buttons back to size 0
        GameObject.Find("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        GameObject.Find("poupLadder").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        GameObject.Find("poupCarry").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        GameObject.Find("poupPush").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        GameObject.Find("ladderBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        GameObject.Find("pushBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);

            //place dad back at the beginning
            GameObject.Find("DadWalk3").gameObject.transform.position = GameObject.Find("DadWalk3").GetComponent<respawnScript>().respawnAreaObject.transform.position;
            GameObject.Find("DadWalk3").gameObject.transform.rotation = GameObject.Find("DadWalk3").GetComponent<respawnScript>().respawnAreaObject.transform.rotation;



        // While dad carries the kid, the kid is left where he is and his controller is not
        // reactivated here.
        if (boundy3.GetComponent<hudBtns>().carryingBoy == false) //if dad isn't carrying the kid
        {
            //place boy back at boy respawn
            GameObject.Find("BoyWalk3").gameObject.transform.position = GameObject.Find("BoyWalk3").GetComponent<respawnScript>().respawnAreaObject.transform.position;
            GameObject.Find("BoyWalk3").gameObject.transform.rotation = GameObject.Find("BoyWalk3").GetComponent<respawnScript>().respawnAreaObject.transform.rotation;

            if (GameObject.Find("BoyWalk3").gameObject.GetComponent<CharacterMotor>() != null) //reset kid characters velocity
            {
                GameObject.Find("BoyWalk3").GetComponent<CharacterMotor>().movement.velocity = new Vector3();
            }

            //unlock the player controller for kid
            GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().deactivated = false;
            GameObject.Find("Button").GetComponent<hudBtns>().dead = false;

            //sleep and wake up rigidbody - if there is  a collider that has physics component
            if (GameObject.Find("BoyWalk3").gameObject.GetComponent<Rigidbody>() != null)
            {
                GameObject.Find("BoyWalk3").gameObject.GetComponent<Rigidbody>().isKinematic = true;
                GameObject.Find("BoyWalk3").gameObject.GetComponent<Rigidbody>().isKinematic = false;

                GameObject.Find("BoyWalk3").gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                GameObject.Find("BoyWalk3").gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0); //make sure there's no velocity

                GameObject.Find("BoyWalk3").gameObject.GetComponent<Rigidbody>().Sleep();
                GameObject.Find("BoyWalk3").gameObject.GetComponent<Rigidbody>().WakeUp();
            }
        }

        //sleep and wake up rigidbody - if there is  a collider that has physics component
        if (GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>() != null)
        {
            GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().isKinematic = true;
            GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().isKinematic = false;

            GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().angularVelocity = new Vector3(0, 0, 0); //make sure there's no velocity

            GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().Sleep();
            GameObject.Find("DadWalk3").gameObject.GetComponent<Rigidbody>().WakeUp();
        }

        //predators
        GameObject[] predators = GameObject.FindGameObjectsWithTag("predator");
        for (int i = 0; i < predators.Length; i++)
        {
            if (predators[i].GetComponent<predatorMove>())
            {
                if (predators[i].GetComponent<predatorMove>().groupAttack == false)
                {
                    predators[i].GetComponent<predatorMove>().followDAd = false;
                    predators[i].GetComponent<predatorMove>().roaming = true;
                    predators[i].GetComponent<predatorMove>().running = false;
                }
            }
        }

        //mech enemies
        GameObject[] mech = GameObject.FindGameObjectsWithTag("mech");
        for (int i = 0; i < mech.Length; i++)
        {
            if (mech[i].GetComponent<MechMove>())
            {

                mech[i].GetComponent<MechMove>().followDAd = false;
                mech[i].GetComponent<MechMove>().roaming = true;
                mech[i].GetComponent<MechMove>().running = false;
            }
        }

        //odor drone 
        GameObject[] droneOdor = GameObject.FindGameObjectsWithTag("drone");
        for (int i = 0; i < droneOdor.Length; i++)
        {
            if (droneOdor[i].GetComponent<droneMove>())
            {

                droneOdor[i].GetComponent<droneMove>().followDad = false;
                droneOdor[i].GetComponent<droneMove>().followBoy = false;
            }
        }

        //Spider
        GameObject[] spider = GameObject.FindGameObjectsWithTag("spider");
        for (int i = 0; i < spider.Length; i++)
        {
            if (spider[i].GetComponent<spiderMove>())
            {

                spider[i].GetComponent<spiderMove>().followDAd = false;
                spider[i].GetComponent<spiderMove>().roaming = true;
                spider[i].GetComponent<spiderMove>().running = false;
            }
        }

        //evil dad restart for if he's holding the kid.
        GameObject[] evilDads = GameObject.FindGameObjectsWithTag("evilDad");
        for (int i = 0; i < evilDads.Length; i++)
        {
            if (evilDads[i].GetComponent<navFollow>())
            {
                if (evilDads[i].GetComponent<navFollow>().holdingKid == true)
                {
                    //relase
                    evilDads[i].GetComponent<navFollow>().relase();
                    // The kid may already have been respawned above. This repeat only matters
                    // after relase has let him go.
                    if (boundy3.GetComponent<hudBtns>().carryingBoy == false)
                    {
                        //place boy back at boy respawn
                        GameObject.Find("BoyWalk3").gameObject.transform.position = GameObject.Find("BoyWalk3").GetComponent<respawnScript>().respawnAreaObject.transform.position;
                        GameObject.Find("BoyWalk3").gameObject.transform.rotation = GameObject.Find("BoyWalk3").GetComponent<respawnScript>().respawnAreaObject.transform.rotation;
                    }
                }
            }
        }

        //destroy all sticky spots that have been spawned at this point
        GameObject[] stickySpot = GameObject.FindGameObjectsWithTag("sphereGlass");
        for (int i = 0; i < stickySpot.Length; i++)
        {
            Destroy(stickySpot[i]);
        }


        // The overlay fades over 3 seconds, but the death canvas is switched off right away.
        GameObject.Find("deathOverlay").GetComponent<Image>().CrossFadeAlpha(0f, 3f, false); //fade the death canvas to alpha 0
        GameObject.Find("Canvas").GetComponent<Canvas>().enabled = true; //turn on hud activation buttons
        GameObject.Find("deathCanvas").GetComponent<Canvas>().enabled = false; //turn off death canvas 

        if (zzz != null) //make any active zzz's stop
        {
            zzz.GetComponent<ParticleSystem>().Stop();
        }
    }
}
