/*
 * Handles the HUD buttons for camera zoom, bird-eye view, switching between dad and boy, the boy's
 * piggyback, carrying objects, and dad's run toggle, all as one part of hudBtns. The methods share
 * the class's state flags (camOnBoy, piggyback, carrying, carryingBoy, BirdeyeVar and others) and
 * the ignorecollison components on DadWalk3 and BoyWalk3. camBtn and onpiggyBackBtn store camera
 * height, distance and angle on each character, and controlBtn reads them back when it leaves
 * bird-eye view. A press of piggyBackBtn waits 0.35 s in attackBtnHold: a second press in that
 * window switches characters, and a single press goes on to piggyBackBtngood. Objects are found by
 * name with GameObject.Find each time they are used.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public partial class hudBtns : MonoBehaviour
{
    /// <summary>
    /// Zooms the follow camera in or out for whichever character it follows, and writes the chosen
    /// height and distance into that character's ignorecollison as its initial values so that
    /// controlBtn can restore them.
    /// </summary>
    public void camBtn() { // =========================button and control sway camera follow between dad and boy
        // Does nothing while the camera is on the boy and camLockBoy is set, or while it is on dad
        // and camLockDad is set. In every other case it goes ahead.
        if (!camLockBoy || !camOnBoy)
        {
            if (!camLockDad || camOnBoy)
            {
                // Leaving bird-eye view here does not restore saved values, because both branches
                // below write the camera height and distance directly.
                BirdeyeVar = false;
                if (!camOnBoy)
                {
                    // For dad the choice comes from zoomIn, which this method never changes. With
                    // zoomIn false the camera zooms out; with zoomIn true it zooms in.
                    if (!zoomIn) zommVar = true;
                    else zommVar = false;
                    if (zommVar)
                    {
                        // Zoom-out branch: marks dad's zoomvar false, applies zoHeight and zodist,
                        // and sets the fog density. Only this branch touches fog.
                        GameObject.Find("DadWalk3").GetComponent<ignorecollison>().zoomvar = false;//=========== zommVar
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().height = zoHeight;
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = zodist;
                        GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight = zoHeight;
                        GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist = zodist;
                        GameObject.Find("DadWalk3").GetComponent<ignorecollison>().fogDensity = fogdensity;
                    }
                    else
                    {
                        // Zoom-in branch: marks zoomvar true and applies ziHeight and zidist with
                        // a DistanceDamping of 1.
                        GameObject.Find("DadWalk3").GetComponent<ignorecollison>().zoomvar = true;//== zommVar
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().height = ziHeight;
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = zidist;
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().DistanceDamping = 1;
                        GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight = ziHeight;
                        GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist = zidist;
                    }
                }
                else
                {
                    // For the boy, his own zoomvar flag acts as a toggle. If it is true the camera
                    // zooms out and the flag is set false, otherwise the camera zooms in and the
                    // flag is set true, so each press alternates.
                    zommVar = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().zoomvar;
                    if (zommVar)
                    {
                        GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().zoomvar = false;
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().height = zoHeight;
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = zodist;
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().DistanceDamping = 1;
                        GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight = zoHeight;
                        GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist = zodist;
                        GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().fogDensity = fogdensity;
                    }
                    else
                    {
                        GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().zoomvar = true;
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().height = ziHeight;
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = zidist;
                        GameObject.Find("MainCam").GetComponent<smoothfollow>().DistanceDamping = 1;
                        GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight = ziHeight;
                        GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist = zidist;
                    }

                }
            }
        }

    }

    /// <summary>
    /// Shared button for piggyback and character switching. It counts presses and starts a single
    /// 0.35 s wait, and attackBtnHold then decides between the two actions.
    /// </summary>
    public void piggyBackBtn()
    {//    ============================= attack button full don't mix with above
        attackBtnPressed = true;
        attackBtnPressedNum++;
        // Any press made while the wait is running only raises attackBtnPressedNum. The running
        // coroutine compares that count against the one it captured when it started.
        if (!attackBtnHoldIsWaiting)
        {
            StartCoroutine(attackBtnHold(attackBtnPressedNum, 0.35f));
        }
    }

    /// <summary>
    /// On a single press, either calls dad over to pick up the boy or drops the boy if he is
    /// already riding. The closeToDad collider is switched on only for this overlap test.
    /// </summary>
    public void piggyBackBtngood()
    {//    ============================= attack button full don't mix with above
        var closeToDad = GameObject.Find("closeToDad");
        var closeToBoy = GameObject.Find("BoyWalk3");
        closeToDad.GetComponent<Collider>().enabled = true;
        //is dad close enought
        if (!piggyback && !boyEgg && !carryingBoy)
        {
            // The boy qualifies when he is within 5 units of piggySpot, or when his collider
            // bounds overlap closeToDad's bounds. Either condition is enough.
            float boyToDist = Vector3.Distance(GameObject.Find("piggySpot").transform.position, boyVar.transform.position);
            if (closeToDad.GetComponent<Collider>().bounds.Intersects(closeToBoy.GetComponent<Collider>().bounds) || boyToDist < 5)
            {
                walkToDad = true;
                // Clearing any pending cancelWalkToDad before scheduling a new one keeps only one
                // timer alive, so walkToDad lasts 6 s from the latest press.
                CancelInvoke("cancelWalkToDad");
                Invoke("cancelWalkToDad", 6);
                fatherBtn();
            }
        }
        else
        {
            // Drop-off path, reached when piggyback, boyEgg or carryingBoy is set. It does nothing
            // while dad is carrying an object.
            if (!carrying)
            {
                piggyback = false;
                dadVar.GetComponent<ThidPersonExampleController>().piggy = false;
                boyVar.GetComponent<ThidPersonExampleController>().piggy = false;
                if (eggBoy) eggVar.GetComponent<eggAnimate>().piggy = false;
                // While bowed, the button keeps its current sprite instead of going back to
                // Action1.
                if (!bowed)
                {
                    GameObject.Find("Button 6").GetComponent<Image>().sprite = Action1;
                }
                // The boy's CharacterController stays off until onpiggyBackBtn turns it back on
                // 0.10 s later. That call also unparents the boy from dad.
                GameObject.Find("BoyWalk3").GetComponent<CharacterController>().enabled = false;

                GameObject.Find("BoyWalk3").GetComponent<CharacterMotor>().enabled = true;
                GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().enabled = true;
                GameObject.Find("BoyWalk3").GetComponent<ThidPersonExampleController>().selectedPlayer = false;
                Invoke("onpiggyBackBtn", 0.10f);
                if (charMarkers)
                {
                    markerBoy.SetActive(true);
                    if (GameObject.Find("PiggyArrow"))
                    {
                        GameObject.Find("PiggyArrow").SetActive(false);
                    }
                }
                // Fades the no-piggyback popup to alpha 0 over 1 second.
                GameObject.Find("poupNoPiggy").GetComponent<Image>().CrossFadeAlpha(0.0f, 1.0f, false);
                // When buildPath is set, this replaces the Action1 sprite set just above.
                if (buildPath) GameObject.Find("Button 6").GetComponent<Image>().sprite = Action2;


            }
        }
        // The closeToDad collider is turned off again on every path, so it is only ever enabled
        // during these checks.
        closeToDad.GetComponent<Collider>().enabled = false;
    }

    /// <summary>
    /// Runs after the press window. If attackBtnPressedNum grew past status, a second press arrived
    /// and the player switches characters; otherwise the single press is treated as piggyback.
    /// Example: the first press makes the count 1 and status 1. A second press within 0.35 s makes
    /// it 2, and 2 &gt; 1 means a switch.
    /// </summary>
    IEnumerator attackBtnHold(int status, float delayTime)//combine piggy and charcter change buttons
    {
        // attackBtnHoldIsWaiting blocks piggyBackBtn from starting a second coroutine until this
        // delay ends.
        attackBtnHoldIsWaiting = true;
        yield return new WaitForSeconds(delayTime);
        attackBtnHoldIsWaiting = false;
        if (attackBtnPressed)
        {
            if (attackBtnPressedNum > status)
            {
                // With a gamepad, boyPointer handles the switch in place of boyBtn and fatherBtn.
                if (gamePad)
                {
                    boyPointer();
                }
                else
                {
                    if (!camOnBoy)//on dad
                    {
                        boyBtn();
                        // Switching to the boy leaves the pet horse staying and unreined.
                        if (petHorsing)
                        {
                            GameObject.Find("petHorse").GetComponent<pethorse>().stay = true;
                            GameObject.Find("petHorse").GetComponent<pethorse>().reigned = false;
                        }
                    }
                    else//on boy
                    {
                        fatherBtn();
                        // Switching back to dad makes the horse follow, with reigned set true.
                        if (petHorsing)
                        {
                            GameObject.Find("petHorse").GetComponent<pethorse>().stay = false;
                            GameObject.Find("petHorse").GetComponent<pethorse>().reigned = true;
                        }
                    }

                }
                // Both branches reset the press flag and the count, so the next press starts a
                // fresh window at 1.
                attackBtnPressed = false;
                attackBtnPressedNum = 0;
            }
            else
            {
                attackBtnPressed = false;
                attackBtnPressedNum = 0;
                piggyBackBtngood();
            }
        }
    }
    /// <summary>
    /// After the delay, if the run button is still marked pressed while dad carries the boy and no
    /// object, it toggles dad's running state. It also swaps the button sprite, Action4 while
    /// running and Action3 when walking.
    /// </summary>
    IEnumerator runBtnHold(int status, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        if (runBtnPressed)
        {
            if (carryingBoy)
            {
                if (!carrying)
                {
                    // Sets runBtnPressedNum to 2 whenever this toggle runs, whether running turns
                    // on or off.
                    runBtnPressedNum = 2;
                    if (!runningDad)
                    {
                        runningDad = true;
                        GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().running = true;
                        GameObject.Find("Button 6").GetComponent<Image>().sprite = Action4;
                    }
                    else
                    {
                        runningDad = false;
                        GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().running = false;
                        GameObject.Find("Button 6").GetComponent<Image>().sprite = Action3;
                    }
                }
            }
        }
    }
    /// <summary>
    /// Completes the boy's dismount, invoked 0.10 s after piggyBackBtngood. It detaches the boy
    /// from dad, clears carryingBoy and walkToDad, and turns his CharacterController back on.
    /// </summary>
    public void onpiggyBackBtn()
    {
        GameObject.Find("BoyWalk3").transform.SetParent(null);
        carryingBoy = false;
        walkToDad = false;
        GameObject.Find("BoyWalk3").GetComponent<CharacterController>().enabled = true;

        // Saves the camera's current targetRotation as both characters' initial angle. controlBtn
        // uses this angle when it leaves bird-eye view.
        GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle = GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation;
        GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle = GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation;
        GameObject.Find("BoyWalk3").GetComponent<reverseBehavior>().clearAll();
        // If an object is being touched, its CarryButtonShow re-checks its popup now that the boy
        // is off dad's back.
        if (collidingThisobj) collidingThisobj.GetComponent<CarryButtonShow>().checkPopUp();

    }
    /// <summary>
    /// Toggles carrying carryingThisobj. Pick-up needs dad to be able to move, not to be pushing or
    /// climbing, and closeToDad to overlap the object. Dropping the object throws it forward and
    /// restores its physics.
    /// </summary>
    public void carryObject()
    {
        // Leaves the bowed state before doing anything else.
        if (bowed) bowedBtn();
        // Hides the carry popups by scaling them to zero. The same popups are hidden again at the
        // end of the method on every path.
        if (GameObject.Find("poupCarry")) GameObject.Find("poupCarry").GetComponent<RectTransform>().localScale = new Vector3(0.0f, 0.0f, 0.0f);
        if (GameObject.Find("poupCarry")) GameObject.Find("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(0.0f, 0.0f, 0.0f);
        if (GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove)
        {
            if (!pushing)
            {
                if (!climbing)
                {
                    // The closeToDad collider is enabled only for the overlap test, and it is
                    // disabled again before the end of the dadmove block.
                    var closeToDad = GameObject.Find("closeToDad");
                    closeToDad.GetComponent<Collider>().enabled = true;
                    if (!carrying)
                    {
                        if (closeToDad.GetComponent<Collider>().bounds.Intersects(carryingThisobj.GetComponent<Collider>().bounds))
                        {
                            // Carrying reuses the piggy flags together with carry on dad, the boy
                            // and the egg, so their controllers know a load is held.
                            piggyback = true;
                            carrying = true;

                            dadVar.GetComponent<ThidPersonExampleController>().piggy = true;
                            dadVar.GetComponent<ThidPersonExampleController>().carry = true;
                            boyVar.GetComponent<ThidPersonExampleController>().piggy = true;
                            boyVar.GetComponent<ThidPersonExampleController>().carry = true;
                            dadVar.GetComponent<Animation>().Play("Armaturecarry");
                            if (eggBoy)
                            {
                                eggVar.GetComponent<eggAnimate>().piggy = true;
                                eggVar.GetComponent<eggAnimate>().carry = true;
                            }

                            // Snaps dad onto the object's position before the object is parented
                            // to him.
                            GameObject.Find("DadWalk3").transform.position = carryingThisobj.transform.position;
                            if (carryingThisobj.name == "fawn")
                            {
                                GameObject.Find("DadWalk3").transform.position = carryingThisobj.transform.position;
                                if (dadVar.gameObject.GetComponent<CharacterMotor>() != null)
                                {
                                    dadVar.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
                                }
                                Vector3 loc_t = new Vector3(0.15f, 3.0f, 2.4f);
                                Vector3 cellection_Angle_vector_same = new Vector3(0, 88, 0);
                                // Setting the normalized time of the death state to 1 puts that
                                // animation at its final pose.
                                carryingThisobj.GetComponent<Animation>()["death"].normalizedTime = 1;
                                // The final rotation is a fixed offset added to piggySpot 1's
                                // Euler angles. For example, a spot yaw of 90 gives the fawn a yaw
                                // of 90 + 88 = 178.
                                cellection_Angle_vector_same = cellection_Angle_vector_same + GameObject.Find("piggySpot 1").transform.eulerAngles;
                                if (carryingThisobj.GetComponent<CarryButtonShow>().animalMarker)
                                {
                                    // The animal's marker sinks 15 units over 2 s. Its
                                    // DestroyIntime is given a time of 11 and destroyandInst is
                                    // scheduled with no delay.
                                    iTween.MoveAdd(carryingThisobj.GetComponent<CarryButtonShow>().animalMarker.gameObject, iTween.Hash("y", -15, "time", 2, "easeType", "easeincubic", "loopType", "none"));
                                    if (carryingThisobj.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>())
                                    {
                                        carryingThisobj.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>().destryTime = 11;                                  
                                        carryingThisobj.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>().Invoke("destroyandInst", 0);
                                    }
                                }
                                if (carryingThisobj.GetComponent<fawnMove>()) carryingThisobj.GetComponent<fawnMove>().enabled = false;
                                // The animal's Rigidbody is removed while it is held. The drop
                                // path below adds a new one for fawn and zebra.
                                if (carryingThisobj.GetComponent<Rigidbody>())UnityEngine.Object.Destroy(carryingThisobj.GetComponent<Rigidbody>());
                                carryingThisobj.transform.eulerAngles = cellection_Angle_vector_same;
                                carryingThisobj.transform.SetParent(GameObject.Find("DadWalk3").transform);
                                // The local offset is applied after parenting, so it is measured
                                // in DadWalk3's space.
                                carryingThisobj.transform.localPosition = loc_t;

                            }
                            else if (carryingThisobj.name == "zebra")
                            {
                                GameObject.Find("DadWalk3").transform.position = carryingThisobj.transform.position;
                                if (dadVar.gameObject.GetComponent<CharacterMotor>() != null)
                                {
                                    dadVar.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
                                }
                                // The zebra uses the same steps as the fawn, with a yaw offset of
                                // 270 and the load set higher and further forward.
                                Vector3 loc_t = new Vector3(-0.15f, 3.35f, 3.8f);
                                Vector3 cellection_Angle_vector_same = new Vector3(0, 270, 0);
                                carryingThisobj.GetComponent<Animation>()["death"].normalizedTime = 1;
                                cellection_Angle_vector_same = cellection_Angle_vector_same + GameObject.Find("piggySpot 1").transform.eulerAngles;
                                if (carryingThisobj.GetComponent<CarryButtonShow>().animalMarker)
                                {
                                    iTween.MoveAdd(carryingThisobj.GetComponent<CarryButtonShow>().animalMarker.gameObject, iTween.Hash("y", -15, "time", 2, "easeType", "easeincubic", "loopType", "none"));
                                    if (carryingThisobj.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>())
                                    {
                                        carryingThisobj.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>().destryTime = 11;
                                        carryingThisobj.GetComponent<CarryButtonShow>().animalMarker.GetComponent<DestroyIntime>().Invoke("destroyandInst", 0);
                                    }
                                }
                                if (carryingThisobj.GetComponent<fawnMove>()) carryingThisobj.GetComponent<fawnMove>().enabled = false;
                                if (carryingThisobj.GetComponent<Rigidbody>()) UnityEngine.Object.Destroy(carryingThisobj.GetComponent<Rigidbody>());
                                carryingThisobj.transform.eulerAngles = cellection_Angle_vector_same;
                                carryingThisobj.transform.SetParent(GameObject.Find("DadWalk3").transform);
                                carryingThisobj.transform.localPosition = loc_t;
                            }
                            else if (carryingThisobj.name == "diamondCharger")
                            {
                                // The diamond charger keeps its Rigidbody but is made kinematic,
                                // turns on its random rotation, and sits 10 units above dad with a
                                // 0, 90, 90 rotation offset.
                                carryingThisobj.GetComponent<Rigidbody>().isKinematic = true;
                                if (carryingThisobj.GetComponent<RandomRotateVariation>()) carryingThisobj.GetComponent<RandomRotateVariation>().enabled = true;
                                carryingThisobj.GetComponent<Rigidbody>().isKinematic = true;
                                GameObject.Find("DadWalk3").transform.position = carryingThisobj.transform.position;
                                Vector3 loc_t = new Vector3(0.15f, 10f, 0.3f);
                                Vector3 cellection_Angle_vector_same = new Vector3(0, 90, 90);
                                cellection_Angle_vector_same = cellection_Angle_vector_same + GameObject.Find("piggySpot 1").transform.eulerAngles;
                                carryingThisobj.transform.eulerAngles = cellection_Angle_vector_same;
                                carryingThisobj.transform.SetParent(GameObject.Find("DadWalk3").transform);
                                carryingThisobj.transform.localPosition = loc_t;
                            }
                            else if (carryingThisobj.name == "haystack")
                            {
                                // The haystack turns off its trigger box and starts checkforprey
                                // once per second after 1 s. Dropping it reverses both.
                                carryingThisobj.transform.Find("haystackTrig").GetComponent<BoxCollider>().enabled = false;
                                carryingThisobj.transform.Find("haystackTrig").GetComponent<haystackTrig>().InvokeRepeating("checkforprey", 1, 1);
                                // Every prey-tagged object with fawnMove within 15 units of dad,
                                // other than this component's own object, starts following dad. It
                                // runs its second animation, stops eating, and restarts
                                // NewHeadingRoutine every 5 s after 0.5 s.
                                GameObject[] GameObjects = GameObject.FindGameObjectsWithTag("prey");
                                for (var i = 0; i < GameObjects.Length; i++)
                                {
                                    if (GameObjects[i].GetComponent<fawnMove>())
                                    {
                                        if (GameObjects[i] != gameObject)
                                        {
                                            float dist = Vector3.Distance(GameObjects[i].transform.position, dadVar.transform.position);

                                            if (dist < 15)
                                            {
                                                GameObjects[i].GetComponent<fawnMove>().followDAd = true;
                                                GameObjects[i].GetComponent<fawnMove>().GetComponent<Animation>().CrossFade(GameObjects[i].GetComponent<fawnMove>().animationName2, 1);
                                                GameObjects[i].GetComponent<fawnMove>().run = 1;
                                                GameObjects[i].GetComponent<fawnMove>().eating = false;
                                                GameObjects[i].GetComponent<fawnMove>().CancelInvoke("NewHeadingRoutine");
                                                GameObjects[i].GetComponent<fawnMove>().InvokeRepeating("NewHeadingRoutine", 0.5f, 5);
                                            }
                                        }
                                    }
                                }
                                // The haystack and the default case share these steps: the object
                                // is made kinematic, its box collider is turned off, and it takes
                                // piggySpot 1's pose before being parented to dad.
                                carryingThisobj.GetComponent<Rigidbody>().isKinematic = true;
                                if (carryingThisobj.GetComponent<RandomRotateVariation>()) carryingThisobj.GetComponent<RandomRotateVariation>().enabled = true;
                                if (carryingThisobj.GetComponent<BoxCollider>()) carryingThisobj.GetComponent<BoxCollider>().enabled = false;
                                carryingThisobj.transform.position = GameObject.Find("piggySpot 1").transform.position;
                                carryingThisobj.transform.rotation = GameObject.Find("piggySpot 1").transform.rotation;
                                carryingThisobj.transform.eulerAngles = GameObject.Find("piggySpot 1").transform.eulerAngles;
                                carryingThisobj.transform.SetParent(GameObject.Find("DadWalk3").transform);
                                carryingThisobj.transform.localPosition.Set(0.0f, 2.0f, -3.0f);
                            }
                            else
                            {
                                carryingThisobj.GetComponent<Rigidbody>().isKinematic = true;
                                if (carryingThisobj.GetComponent<RandomRotateVariation>()) carryingThisobj.GetComponent<RandomRotateVariation>().enabled = true;
                                if (carryingThisobj.GetComponent<BoxCollider>()) carryingThisobj.GetComponent<BoxCollider>().enabled = false;
                                carryingThisobj.transform.position = GameObject.Find("piggySpot 1").transform.position;
                                carryingThisobj.transform.rotation = GameObject.Find("piggySpot 1").transform.rotation;
                                carryingThisobj.transform.eulerAngles = GameObject.Find("piggySpot 1").transform.eulerAngles;
                                carryingThisobj.transform.SetParent(GameObject.Find("DadWalk3").transform);
                                carryingThisobj.transform.localPosition.Set(0.0f, 2.0f, -3.0f);
                            }
                            // After any pick-up, the CarryBtn is shown. stopMotionDaad runs 0.05 s
                            // later, dad's audio plays, and his motor velocity is zeroed.
                            GameObject.Find("CarryBtn").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                            Invoke("stopMotionDaad", 0.05f);
                            dadAudio.GetComponent<AudioSource>().Play();
                            if (dadVar.gameObject.GetComponent<CharacterMotor>() != null)
                            {
                                dadVar.GetComponent<CharacterMotor>().movement.velocity = Vector3.zero;
                            }
                            if (dadVar.gameObject.GetComponent<CharacterController>() != null)
                            {
                                dadVar.GetComponent<CharacterController>().velocity.Set(0, 0, 0);
                            }
                        }
                    }
                    else if (carrying)//carr off because carrying
                    {
                        // Drop path: hides CarryBtn and clears the carry and piggy flags on dad
                        // and the boy, even when carryingThisobj is missing.
                        GameObject.Find("CarryBtn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
                        piggyback = false;
                        carrying = false;
                        dadVar.GetComponent<ThidPersonExampleController>().piggy = false;
                        dadVar.GetComponent<ThidPersonExampleController>().carry = false;
                        boyVar.GetComponent<ThidPersonExampleController>().piggy = false;
                        boyVar.GetComponent<ThidPersonExampleController>().carry = false;
                        if (carryingThisobj)
                        {
                            if (eggBoy)
                            {
                                eggVar.GetComponent<eggAnimate>().piggy = false;
                                eggVar.GetComponent<eggAnimate>().carry = false;
                            }
                            // Reverses the pick-up settings. Random rotation goes off, the box
                            // collider comes back, and the Rigidbody becomes non-kinematic again.
                            if (carryingThisobj.GetComponent<RandomRotateVariation>()) carryingThisobj.GetComponent<RandomRotateVariation>().enabled = false;
                            if (carryingThisobj.GetComponent<BoxCollider>()) carryingThisobj.GetComponent<BoxCollider>().enabled = true;
                            if (carryingThisobj.GetComponent<Rigidbody>()) carryingThisobj.GetComponent<Rigidbody>().isKinematic = false;
                            // Removes any iTween still on the object before it is unparented.
                            Object.Destroy(carryingThisobj.GetComponent<iTween>());


                            dadVar.GetComponent<Animation>().CrossFade("forward", 0);

                            carryingThisobj.transform.SetParent(null);
                            // Lets the object's CarryButtonShow restart its popup timer once the
                            // object is free.
                            if (carryingThisobj.GetComponent<CarryButtonShow>()) carryingThisobj.GetComponent<CarryButtonShow>().checkPopUpTimer();
                            if (carryingThisobj.name == "fawn" || carryingThisobj.name == "zebra")
                            {
                                // The fawn and zebra lost their Rigidbody at pick-up, so one is
                                // added back here before physics resumes.
                                if (carryingThisobj.GetComponent<Rigidbody>() == null)
                                {
                                    carryingThisobj.AddComponent<Rigidbody>();
                                }
                                carryingThisobj.GetComponent<Rigidbody>().isKinematic = false;
                            }
                            if (carryingThisobj.name == "haystack")
                            {
                                carryingThisobj.transform.Find("haystackTrig").GetComponent<BoxCollider>().enabled = true;
                                carryingThisobj.transform.Find("haystackTrig").GetComponent<haystackTrig>().CancelInvoke("checkforprey");
                            }
                            // Every object except fanCrate is thrown with a force of 150 along
                            // dad's forward axis and 70 along his up axis.
                            if (carryingThisobj.name != "fanCrate")
                            {
                                carryingThisobj.GetComponent<Rigidbody>().AddForce(dadVar.transform.forward * 150);
                                carryingThisobj.GetComponent<Rigidbody>().AddForce(dadVar.transform.up * 70);
                            }
                            if (carryingThisobj.name == "fanCrate")
                            {
                                // A fanCrate drop, unless fanCrateDeath is set, turns off dad's
                                // pushing, throws the crate harder (300 forward, 200 up) and plays
                                // its sound. A burst effect cloned from the crate's "burst" child
                                // emits and is stored in fanCrate for fanCrateOff to handle.
                                if (!fanCrateDeath)
                                {
                                    dadVar.GetComponent<CharacterPush>().canPush = false;
                                    carryingThisobj.GetComponent<Rigidbody>().AddForce(dadVar.transform.forward * 300);
                                    carryingThisobj.GetComponent<Rigidbody>().AddForce(dadVar.transform.up * 200);
                                    carryingThisobj.GetComponent<AudioSource>().PlayDelayed(0);
                                    GameObject go = Instantiate(carryingThisobj.transform.Find("burst").gameObject, carryingThisobj.transform.Find("burst").transform.position, carryingThisobj.transform.Find("burst").transform.rotation) as GameObject;
                                    go.transform.SetParent(carryingThisobj.transform);
                                    go.GetComponent<EllipsoidParticleEmitter>().emit = true;
                                    fanCrate = go;
                                    // fanCrateOff2 runs at 0.5 s and fanCrateOff at 4 s after the
                                    // throw.
                                    Invoke("fanCrateOff", 4);
                                    Invoke("fanCrateOff2", 0.5f);
                                }
                                else
                                {
                                    fanCrateDeath = false;
                                }
                            }
                            dadVar.GetComponent<Animation>().CrossFade("forward", 0);

                        }
                        // fanCrateDeath is always cleared after a drop, so it only ever suppresses
                        // one fanCrate throw.
                        fanCrateDeath = false;
                    }
                }
            }
            GameObject.Find("closeToDad").GetComponent<Collider>().enabled = false;
        }
        // The carry popups are hidden again here, outside the dadmove check, so they close even
        // when no carry happened.
        GameObject.Find("poupCarry").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
        GameObject.Find("poupCarryFawn").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);

    }

    /// <summary>
    /// Toggles a bird-eye view of the character the camera follows. Entering it sets the camera to
    /// a height of 12 and a distance of 5. Leaving it restores the height, distance and angle
    /// stored on that character by camBtn and onpiggyBackBtn.
    /// </summary>
    public void controlBtn()
    { //               ========================controller for controller operations

        if (!camOnBoy)//if on dad
        {
            // The camera joystick is unlocked only when the camera follows dad.
            UnityEngine.GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().unlockCam();
            if (BirdeyeVar)
            {
                BirdeyeVar = false;
                UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().height = UnityEngine.GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight;
                UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = UnityEngine.GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist;
                UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = UnityEngine.GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle;
            }
            else
            {

                BirdeyeVar = true;
                UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().height = 12;
                UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = 5;

            }
        }
        else
        {
            if (BirdeyeVar)
            {
                BirdeyeVar = false;
                // On the boy, the camera restores values from BoyWalk3's ignorecollison instead of
                // dad's.
                UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().height = UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight;
                UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist;
                UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = UnityEngine.GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle;
            }
            else
            {
                BirdeyeVar = true;
                UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().height = 12;
                UnityEngine.GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = 5;
            }

        }
    }

}
