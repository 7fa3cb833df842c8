/*
 * Turns player input into gameplay actions on the shared hudBtns state. Update polls the
 * characterActions bindings each frame while dead is false and sends each press to the HUD button
 * methods. Per-button flags guard those presses: a press sets its flag, and a delayed Invoke of
 * the matching set* method clears it. The same frame loop also drives timed motion that other
 * methods only switch on, such as the short dad lunges raised by Example2 and Example3 and the
 * boy's walk to the piggy-back spot while walkToDad is set. Example spawns the flame trails and
 * dust for a dad attack, and settleDad and the Pause branch end it by detaching each active object
 * tagged flamer and bringing the dad's Rigidbody to rest. Pausing shows the pause canvas, hides or
 * pauses scene objects found by name, and hands some of them to the pause menu by reference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using AmplifyColor;

using UnityEngine.Rendering;
using UnityStandardAssets.ImageEffects;

public partial class hudBtns : MonoBehaviour {

    /// <summary>
    /// Clears both D-pad gates, yy and xx, so whichever press scheduled it releases the other group
    /// too; SloMo, PetHorse and dogMenu use xx while Zoom, Markers and LookDown use yy, and one
    /// pending setDPad re-opens all six.
    /// </summary>
    public void setDPad()
    {
        yy = false;
        xx = false;
    }

    /// <summary>
    /// Invoked 0.5 seconds after an accepted ActionBtn press so the next one can get through.
    /// </summary>
    public void setA()
    {
        aa = false;
    }

    /// <summary>
    /// Invoked 0.2 seconds after an accepted Bow press.
    /// </summary>
    public void setB()
    {
        bb = false;
    }

    /// <summary>
    /// Invoked 0.2 seconds after an accepted Switch press.
    /// </summary>
    public void setC()
    {
        cc = false;
    }

    /// <summary>
    /// Invoked 0.1 seconds after an accepted PiggyBack press.
    /// </summary>
    public void setD()
    {
        dd = false;
    }

    /// <summary>
    /// Invoked 0.5 seconds after an accepted Pause press.
    /// </summary>
    public void setP()
    {
        pp = false;
    }

    /// <summary>
    /// Scheduled by both RunWalk blocks in Update, so a single press can queue it twice.
    /// </summary>
    public void setLT()
    {
        lt = false;
    }

    /// <summary>
    /// Invoked only 0.01 seconds after an accepted FireAttack press.
    /// </summary>
    public void setRT()
    {
        rt = false;
    }

    /// <summary>
    /// Clears each of the eleven gate flags at once, including ll and rr, which this file never
    /// sets, so every binding gated here accepts its next press immediately.
    /// </summary>
    public void setControlBools()
    {
        xx = false;
        yy = false;
        ll = false;
        rr = false;
        rt = false;
        lt = false;
        aa = false;
        bb = false;
        cc = false;
        dd = false;
        pp = false;
    }

    /// <summary>
    /// Acts only while the boy is still walking to the dad: it stops the walk, marks the boy as
    /// carried and calls piggyBackBtngood, leaving Update's walkToDad branch idle from the next
    /// frame.
    /// </summary>
    public void cancelWalkToDad()
    {
        if (walkToDad)
        {
            walkToDad = false;
            carryingBoy = true;
            piggyBackBtngood();
        }
    }

   

    /// <summary>
    /// Scheduled 0.1 seconds after the Pause binding fires, so the pause canvas has already been
    /// enabled and activated when GamePadPauseBtn runs on it.
    /// </summary>
    public void pauseGamepad()
    {
        SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<pauseMenu>().GamePadPauseBtn();
    }

    /// <summary>
    /// Ends a dad attack outright: both attack flags drop, so Update stops the forward lunge, and
    /// each active object tagged flamer, which Example parents to the flame sources, is detached
    /// and stays where it is in the world.
    /// </summary>
    public void settleDad()
    {
        attackingMove = false;
        attack = false;

        GameObject[] flames = GameObject.FindGameObjectsWithTag("flamer");
        for (int i = 0; i < flames.Length; i++) { flames[i].transform.SetParent(null); }

        // The Rigidbody is optional on the dad. Cycling isKinematic, zeroing linear and angular
        // velocity, then calling Sleep followed by WakeUp leaves the body at rest but still
        // simulated, so no leftover velocity carries over.
        if (dadVar.gameObject.GetComponent<Rigidbody>() != null)
        {
            dadVar.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            dadVar.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            dadVar.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
            dadVar.gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
            dadVar.gameObject.GetComponent<Rigidbody>().Sleep();
            dadVar.gameObject.GetComponent<Rigidbody>().WakeUp();
        }
    }

    /// <summary>
    /// Runs one dad attack. Each of the four flame sources gets a copy that is parented to it, has
    /// its trail enabled, and is tagged flamer so settleDad and the Pause branch can find it. The
    /// attack flag and a pushPower of 10 last for one delayDadAttack wait, after which push drops
    /// back to 1. The flame copies stay attached for a second wait and are then detached from their
    /// sources.
    /// </summary>
    private IEnumerator Example()
    {
        GameObject clone = Instantiate(flame1, flame1.transform.position, flame1.transform.rotation) as GameObject; clone.transform.SetParent(flame1.transform); clone.GetComponent<TrailRenderer>().enabled = true; clone.gameObject.tag = "flamer"; clone.gameObject.name = "flamer1"; flameClone1 = clone;
        GameObject clone2 = Instantiate(flame2, flame2.transform.position, flame2.transform.rotation) as GameObject; clone2.transform.SetParent(flame2.transform); clone2.GetComponent<TrailRenderer>().enabled = true; clone2.gameObject.tag = "flamer"; clone2.gameObject.name = "flamer2"; flameClone2 = clone2;
        GameObject clone3 = Instantiate(flame3, flame3.transform.position, flame3.transform.rotation) as GameObject; clone3.transform.SetParent(flame3.transform); clone3.GetComponent<TrailRenderer>().enabled = true; clone3.gameObject.tag = "flamer"; clone3.gameObject.name = "flamer3"; flameClone3 = clone3;
        GameObject clone4 = Instantiate(flame4, flame4.transform.position, flame4.transform.rotation) as GameObject; clone4.transform.SetParent(flame4.transform); clone4.GetComponent<TrailRenderer>().enabled = true; clone4.gameObject.tag = "flamer"; clone4.gameObject.name = "flamer4"; flameClone4 = clone4;

        attack = true;

        dadVar.GetComponent<CharacterPush>().pushPower = 10f;

        // Copies the scene object named dadaDust at its own pose, looking it up three times. The
        // copy, not the scene original, is the one played and later told to stop looping.
        GameObject clones = Instantiate(UnityEngine.GameObject.Find("dadaDust"), UnityEngine.GameObject.Find("dadaDust").transform.position, UnityEngine.GameObject.Find("dadaDust").transform.rotation) as GameObject;

        clones.GetComponent<ParticleSystem>().Play();
        clones.GetComponent<destroyParticleSys>().enabled = true;

        ParticleSystem ps = clones.GetComponent<ParticleSystem>();
        var em = ps.textureSheetAnimation;
        // Each burst gets a random flip amount between 0 and 1 on both texture axes, so repeated
        // attacks don't show identical dust.
        em.flipU = UnityEngine.Random.Range(0f, 1f);
        em.flipV = UnityEngine.Random.Range(0f, 1f);

        yield return delayDadAttack;
        attack = false;
        // noLoop is called by name on the copy 3 seconds later, after the attack window has
        // already closed.
        clones.GetComponent<destroyParticleSys>().Invoke("noLoop", 3f);
        dadVar.GetComponent<CharacterPush>().pushPower = 1f;

        yield return delayDadAttack;

        clone.transform.SetParent(null);
        clone2.transform.SetParent(null);
        clone3.transform.SetParent(null);
        clone4.transform.SetParent(null);

    }

    /// <summary>
    /// First step of a timed chain: 0.2 seconds later attcking2 opens the attackingMoveBoost
    /// window, and attcking3 closes it.
    /// </summary>
    private void attcking1()
    {
        Invoke("attcking2", 0.2f);
    }

    private void attcking2()
    {
        attackingMoveBoost = true;
        // The window shrinks by 0.01 seconds per attackingMoveBoostcount; a count of 3 gives 0.1 -
        // 0.03 = 0.07 seconds.
        Invoke("attcking3", 0.1f - (attackingMoveBoostcount * 0.01f));
    }

    private void attcking3()
    {
        // Closing the window also resets the count, so the next chain starts at the full 0.1
        // seconds.
        attackingMoveBoost = false;
        attackingMoveBoostcount = 0;
    }

    /// <summary>
    /// Holds attackingMove for 0.1 seconds; while it is set, Update moves the dad forward at 30
    /// units per second, a lunge of roughly 3 units.
    /// </summary>
    private IEnumerator Example2()
    {
        attackingMove = true;
        yield return new WaitForSeconds(0.1f);
        attackingMove = false;
    }

    /// <summary>
    /// Holds attackTripod for 0.1 seconds, during which Update lifts the dad along his up axis at
    /// 30 units per second.
    /// </summary>
    private IEnumerator Example3()
    {
        attackTripod = true;
        yield return new WaitForSeconds(0.1f);
        attackTripod = false;
    }

    /// <summary>
    /// Runs every frame in a fixed order: attack motion, the on-screen run button poll, then the
    /// input bindings, which run only while dead is false, and last the walk-to-dad step. Most
    /// bindings share one gate: a press is taken only while its flag is false, the flag is set at
    /// once, and an Invoke of the matching set* method clears it after a delay, so repeat presses
    /// within that delay are ignored.
    /// </summary>
    void Update()
    {
        if (attackingMove)
        {
            // TransformDirection turns local forward into world space, and multiplying by
            // Time.deltaTime makes 30 a speed per second rather than per frame.
            Vector3 forward = dadVar.transform.TransformDirection(Vector3.forward);
            dadVar.transform.GetComponent<CharacterController>().Move(forward * Time.deltaTime * 30);
        }
        
        if (attackTripod)
        {
            // Works like the lunge, but straight up along the dad's local up axis.
            Vector3 forward = dadVar.transform.TransformDirection(Vector3.up);
            dadVar.transform.GetComponent<CharacterController>().Move(forward * Time.deltaTime * 30);
        }
        
        if (carryingBoy)
        {
            // The on-screen run button is detected by polling: while its CanvasRenderer colour
            // equals the Button's pressedColor, it is being held. runBtnPressed stops another
            // runBtnHold coroutine from starting on later frames of the same hold.
            if ((attackrunBtn.GetComponent<CanvasRenderer>().GetColor() == attackrunBtn.GetComponent<Button>().colors.pressedColor) && (!runBtnPressed))
            {
                runBtnPressed = true;
                runBtnPressedNum = 1;
                StartCoroutine(runBtnHold(attackBtnPressedNum, 0.25f));
            }
        }

        if (!dead)
        {
            if (gamePad)
            {
                // With a gamepad in use, a left click hides the cursor and a right or middle click
                // shows it again.
                if (Input.GetMouseButtonDown(0))
                {
                    Cursor.visible = false;
                }

                if (Input.GetMouseButtonDown(1))
                {
                    Cursor.visible = true;
                }

                if (Input.GetMouseButtonDown(2))
                {
                    Cursor.visible = true;
                }
            }

            // PiggyBack has the shortest gate here, 0.1 seconds.
            if ((characterActions.PiggyBack.WasPressed) && (!dd))
            {
                dd = true;
                Invoke("setD", 0.1f);
                piggyBackBtn();
            }

           

            // SloMo shares the xx gate with PetHorse and dogMenu and is checked first, so if more
            // than one of them fires in the same frame, only switchBtn runs.
            if ((characterActions.SloMo.WasPressed) && (!xx))
            {
                xx = true;
                Invoke("setDPad", 0.2f);
                switchBtn();
            }
           
            
            if ((characterActions.Bow.WasPressed) && (!bb))
            {
                bb = true;
                Invoke("setB", 0.2f);
                
                // With the dog menu open, Bow closes the menu instead of acting on the bow.
                if (dogMenu)
                {
                    dogMenuToggle();
                    bb = true;
                }
                else
                {
                    // Entering the bow calls bowedBtn and then bowedAimBtn, going straight into
                    // aim; when already bowed, bowedBtn alone is called.
                    if (!bowed)
                    {
                        bowedBtn();
                        bowedAimBtn();
                    }
                    else
                    {
                        bowedBtn();
                    }
                    bb = true;
                }
            }
            

            if ((characterActions.ActionBtn.WasPressed)  && (!aa))
            {
                aa = true;
                Invoke("setA", 0.5f);
                // Bird1 is scheduled 0.3 seconds after every accepted press, whatever branch
                // follows.
                Invoke("Bird1", 0.3f);

                // While the dog menu is open or a reverse is running, the context buttons are
                // skipped. During a reverse, each of dad and boy whose reverseBehavior is not
                // recording has its playback stopped.
                if ((dogMenu) || (reversing))
                {
                    if (reversing)
                    {
                            if (!dadVar.GetComponent<reverseBehavior>().isRec)
                            {
                                dadVar.GetComponent<reverseBehavior>().stopPlayback();
                            }

                            if (!boyVar.GetComponent<reverseBehavior>().isRec)
                            {
                                boyVar.GetComponent<reverseBehavior>().stopPlayback();
                            }
                        }
                }
                else
                {


                    // Picks one context action per press in a fixed priority: boat, ladder, push,
                    // then carry. A button counts only when it exists and its RectTransform x
                    // scale is exactly 1, the scale these HUD popups are given when shown. For
                    // example, with no boat button, the ladder at scale 0 and push at scale 1,
                    // only pushBtn runs. Carry is reached only when each earlier button is missing
                    // or not at scale 1.
                    if (boatBtnGO != null)
                    {
                        if (boatBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                        {
                            boatBtn();
                        }
                        else
                        {
                            if (ladderBtnGO != null)
                            {
                                if (ladderBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                                {
                                    ladderBtn();
                                }
                                else
                                {
                                    if (pushBtnGO != null)
                                    {
                                        if (pushBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                                        {
                                            pushBtn();
                                        }
                                        else
                                        {
                                            if (carryBtnGO != null)
                                            {
                                                if (carryBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                                                {
                                                    carryObject();
                                                }
                                            }
                                        }
                                    }
                                    else if (carryBtnGO != null)
                                    {
                                        if (carryBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                                        {
                                            carryObject();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (pushBtnGO != null)
                                {
                                    if (pushBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                                    {
                                        pushBtn();
                                    }
                                    else
                                    {
                                        if (carryBtnGO != null)
                                        {
                                            if (carryBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                                            {
                                                carryObject();
                                            }
                                        }
                                    }
                                }
                                else if (carryBtnGO != null)
                                {
                                    if (carryBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                                    {
                                        carryObject();
                                    }
                                }
                            }

                        }
                    }
                    else if (ladderBtnGO != null)
                    {
                        if (ladderBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                        {
                            ladderBtn();
                        }
                        else
                        {
                            if (pushBtnGO != null)
                            {
                                if (pushBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                                {
                                    pushBtn();
                                }
                                else
                                {
                                    if (carryBtnGO != null)
                                    {
                                        if (carryBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                                        {
                                            carryObject();
                                        }
                                    }
                                }
                            }
                            else if (carryBtnGO != null)
                            {
                                if (carryBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                                {
                                    carryObject();
                                }
                            }
                        }
                    }
                    else
                    {
                        if (pushBtnGO != null)
                        {
                            if (pushBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                            {
                                pushBtn();
                            }
                            else
                            {
                                if (carryBtnGO != null)
                                {
                                    if (carryBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                                    {
                                        carryObject();
                                    }
                                }
                            }
                        }
                        else if (carryBtnGO != null)
                        {
                            if (carryBtnGO.GetComponent<RectTransform>().localScale.x == 1f)
                            {
                                carryObject();
                            }
                        }
                    }

                    
                }

                // Runs after the branch above on any accepted press, including the dog menu and
                // reverse cases; fireObj is cleared so the same object is set alight only once.
                if (fireObj)
                {
                    fireObj.GetComponent<burnAnimal>().startFire();
                    fireObj = null;
                }
            }
            

            

            if ((characterActions.Zoom.WasPressed)  && (!yy))
            {
                yy = true;
                Invoke("setDPad", 0.2f);
                
                // With the precise dog menu open, Zoom does nothing beyond taking the gate.
                if (!dogMenuPrecise)
                {
                    if (!bowed)
                    {
                        
                        // Chooses zoomIn from the follow distance: below zodist minus 5 it is
                        // false; otherwise it is true only if zommVar, set by LookDown, is true.
                        // With zodist 20 and distance 12, 12 < 15 gives false; at distance 18 the
                        // result depends on zommVar. BirdeyeVar is cleared in every case before
                        // camBtn.
                        if (GameObject.Find("MainCam").GetComponent<smoothfollow>().distance < zodist - 5f)
                        {
                            BirdeyeVar = false;
                            zoomIn = false;
                            camBtn();
                        }
                        else if (!zommVar)
                        {
                            BirdeyeVar = false;
                            zoomIn = false;
                            camBtn();
                        }
                        else
                        {
                            BirdeyeVar = false;
                            zoomIn = true;
                            camBtn();
                        }
                    }
                    else if (!bowedAim) {
                        bowedAimBtn();
                    } else { debowedAimBtn(); }
                            
                }
            }
            

            if ((characterActions.Switch.WasPressed)  && (!cc))
            {
                cc = true;
                Invoke("setC", 0.2f);
                // From the dad's view, a carried boy triggers piggyBackBtn first, with boyBtn
                // following 0.5 seconds later. Riding the pet horse while carrying leaves Switch
                // with no effect. From the boy's view, Switch goes back to the dad.
                if (!camOnBoy)
                {
                    if (petHorsing && carryingBoy)
                    {

                    }
                    else if (carryingBoy)
                    {
                        piggyBackBtn();
                        Invoke("boyBtn", 0.5f);
                    }
                    else
                    {
                        boyBtn();
                    }
                }
                else
                {
                    fatherBtn();
                }
            }

            // PetHorse uses the longer 0.5-second D-pad gate. Without a pet horse, on a gamepad it
            // doubles as the dog menu button: it opens a closed menu, but closes an open one only
            // in precise mode.
            if ((characterActions.PetHorse.WasPressed)  && (!xx))
            {
                xx = true;
                Invoke("setDPad", 0.5f);
                if (hasPetHorse) { petHorseBtn(); }
                else if (gamePad)
                {
                    if (!dogMenu)
                    {
                        dogMenuToggle();
                    }
                    else if ((dogMenu) && (dogMenuPrecise))
                    {
                        dogMenuToggle();
                    }
                }
            }
            

            // Follows the same open-or-close rule as the gamepad PetHorse fallback, but without
            // the gamePad check.
            if ((characterActions.dogMenu.WasPressed)  && (!xx))
            {
                xx = true;
                Invoke("setDPad", 0.5f);

                if (!dogMenu)
                {
                    dogMenuToggle();
                }
                else if ((dogMenu) && (dogMenuPrecise))
                {
                    dogMenuToggle();
                }
                
            }

            
                        
            if ((characterActions.RunWalk.WasPressed)  && (!lt))
            {
                lt = true;
                Invoke("setLT", 0.2f);

                // Outside the bow, RunWalk toggles dad running, but only when he is not carrying
                // and the camera is on him. The poupRunWalk popup shows at full alpha and scale 1,
                // with Action4 for running or Action3 for walking, then CrossFadeAlpha fades it to
                // 0 over 2 seconds.
                if (!bowed) {
                    if ((!carrying) && (!camOnBoy))
                    {
                        if (!runningDad)
                        {
                            runningDad = true;
                            GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().running = true;
                            GameObject.Find("poupRunWalk").GetComponent<Image>().sprite = Action4;
                            GameObject.Find("poupRunWalk").GetComponent<CanvasRenderer>().SetAlpha(1f);
                            GameObject.Find("poupRunWalk").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                            GameObject.Find("poupRunWalk").GetComponent<Image>().CrossFadeAlpha(0f, 2f, false);
                        }
                        else
                        {
                            runningDad = false;
                            GameObject.Find("DadWalk3").GetComponent<ThidPersonExampleController>().running = false;
                            GameObject.Find("poupRunWalk").GetComponent<Image>().sprite = Action3;
                            GameObject.Find("poupRunWalk").GetComponent<CanvasRenderer>().SetAlpha(1f);
                            GameObject.Find("poupRunWalk").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f, 1f);
                            GameObject.Find("poupRunWalk").GetComponent<Image>().CrossFadeAlpha(0f, 2f, false);
                        }
                    }
                }
                else {
                    //if in aim mode need to do aimlock instead

                    if (bowedAim)
                    {
                        // While aiming, RunWalk toggles a lock onto a target instead.
                        if (!aimlocked)
                        {
                            //aimlock to an enemy before us

                            float sphereCastRadius = 2f;
                            // The cast starts the follow distance ahead of the camera along its
                            // forward, near the character rather than at the camera, and sweeps a
                            // 2-unit sphere up to 100 units along the ray through the screen
                            // centre (viewport 0.5, 0.5).
                            Vector3 headingvector = GameObject.Find("MainCam").transform.forward * GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;
                            bool lockfound = false;


                            Ray ray = GameObject.Find("MainCam").GetComponent<Camera>().ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));
                            RaycastHit[] hits;
                            hits = Physics.SphereCastAll(ray.origin + headingvector, sphereCastRadius, ray.direction, 100.0F);
                            // Only the listed tags count as targets. The first matching entry in
                            // the returned array is locked, and lockfound makes the loop ignore
                            // the rest; if none match, nothing changes and aimlocked stays false.
                            foreach (RaycastHit hit in hits)
                            {
                                if ((hit.collider.tag == "turret") || (hit.collider.tag == "mech") || (hit.collider.tag == "predator") || (hit.collider.tag == "drone")
                                    || (hit.collider.tag == "spider") || (hit.collider.tag == "prey"))
                                {
                                    {
                                        if (!lockfound)
                                        {
                                            lockfound = true;

                                            // Locking parents the camera to the dad, zeroes both
                                            // smoothfollow dampings and swaps the crosshair to its
                                            // locked sprite.
                                            GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().lockedobj = hit.collider.gameObject.transform;
                                            GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().locked = true;
                                            GameObject.Find("MainCam").GetComponent<smoothfollow>().heightDamping = 0f;
                                            GameObject.Find("MainCam").GetComponent<smoothfollow>().rotationDamping = 0f;
                                            GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedaim = true;
                                            GameObject.Find("MainCam").transform.SetParent(dadVar.transform);

                                            GameObject.Find("crossHair").GetComponent<Image>().sprite = GameObject.Find("crossHair").GetComponent<crossHairImages>().crossHairLocked;
                                            aimlocked = true;

                                            // lockedanimal is true for prey, predator and mech
                                            // targets; turret, drone and spider locks set it
                                            // false.
                                            if ((hit.collider.tag == "prey") || (hit.collider.tag == "predator") || (hit.collider.tag == "mech"))
                                            {
                                                GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().lockedanimal = true;
                                            }
                                            else
                                            {
                                                GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().lockedanimal = false;
                                            }
                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            // Unlocking undoes the lock and sets targetRotation to the camera's
                            // current yaw, so smoothfollow carries on from where the camera
                            // points.
                            aimlocked = false;
                            GameObject.Find("MainCam").transform.SetParent(null);
                            GameObject.Find("crossHair").GetComponent<Image>().sprite = GameObject.Find("crossHair").GetComponent<crossHairImages>().crossHair;
                            GameObject.Find("MainCam").GetComponent<smoothfollow>().heightDamping = 0f;
                            GameObject.Find("MainCam").GetComponent<smoothfollow>().rotationDamping = 0f;
                            GameObject.Find("MainCam").GetComponent<smoothfollow>().lockedaim = false;
                            GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().lockedobj = null;
                            GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().locked = false;

                            GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = GameObject.Find("MainCam").transform.eulerAngles.y;
                        }


                    }
                    else
                    {
                        bowedAimBtn();
                    }

                }
                // Re-applies the camera's slowMo after any accepted RunWalk press while in slow
                // motion.
                if (isInSloMo)
                {
                    GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().slowMo = true;
                }
            }

            // This check sits outside the lt gate, so every RunWalk press outside slow motion
            // clears the camera's slowMo and schedules setLT once more.
            if ((characterActions.RunWalk.WasPressed) && (!isInSloMo)) {//also make sure we reset that slow mo when out of bowAim
                lt = true;
                Invoke("setLT", 0.2f);

                
                    GameObject.Find("MainCam").GetComponent<CameraJoystickFirstPerson>().slowMo = false;
            }
            

            // The right-trigger gate lasts only 0.01 seconds, so nearly every press gets through;
            // each accepted press calls actionBtn.
            if ((characterActions.FireAttack.WasPressed)  && (!rt))
            {
                rt = true;
                Invoke("setRT", 0.01f);
                
                actionBtn();
                Debug.Log("rightTrigger");
            }
            
            if ((characterActions.FireAttack.WasReleased) && (rt))
            {
              
            }
            

            // Markers and LookDown share the yy gate with Zoom, and both are ignored while the
            // precise dog menu is open.
            if ((characterActions.Markers.WasPressed)  && (!yy))
            {
                yy = true;
                Invoke("setDPad", 0.2f);
                if (!dogMenuPrecise)
                {
                    noneBtn();
                }
            }

            
            
            if ((characterActions.LookDown.WasPressed)  && (!yy))
            {
                yy = true;
                Invoke("setDPad", 0.2f);

                if (!dogMenuPrecise)
                {
                    if (!bowed)
                    {
                        // Setting zommVar here is what lets a later Zoom press choose zoomIn =
                        // true.
                        zommVar = true;
                        controlBtn();
                    }
                }
            }

            
            // Camera turns have no gate; each WasPressed calls camLeft or camRight once.
            if (characterActions.camLeft.WasPressed)
            {                

                    camLeft();
                    
            }

            if (characterActions.camRight.WasPressed)
            {
             

                    camRight();

            }
            

            if ((characterActions.Pause.WasPressed)  && (!pp))
            {
                pp = true;
                Invoke("setP", 0.5f);

                

                // Pausing first ends any attack in progress, the same way settleDad does.
                if ((attack) || (attackingMove))
                {
                    attack = false;
                    attackingMove = false;

                    GameObject[] flames = GameObject.FindGameObjectsWithTag("flamer");
                    for (int i = 0; i < flames.Length; i++) { flames[i].transform.SetParent(null); }

                    if (dadVar.gameObject.GetComponent<Rigidbody>() != null)
                    {
                        dadVar.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                        dadVar.gameObject.GetComponent<Rigidbody>().isKinematic = false;
                        dadVar.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
                        dadVar.gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                        dadVar.gameObject.GetComponent<Rigidbody>().Sleep();
                        dadVar.gameObject.GetComponent<Rigidbody>().WakeUp();
                    }
                }

                // An open dog menu is closed before the pause canvas appears.
                if (dogMenu)
                {
                    dogMenuToggle();
                }

                // The pause canvas is enabled, activated, made fully visible and made interactable
                // here; GamePadPauseBtn is deferred 0.1 seconds by Invoke.
                SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<Canvas>().enabled = true;
                SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(true);
                SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<CanvasGroup>().alpha = 1f;
                SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<CanvasGroup>().interactable = true;

                Invoke("pauseGamepad", 0.1f);

                // Clearing the selection first matters: SetSelectedGameObject does nothing when
                // the target is already selected, so going through null gives doneBtn a fresh
                // selection on each pause.
                EventSystem.current.SetSelectedGameObject(null);
                EventSystem.current.SetSelectedGameObject(GameObject.Find("doneBtn"), null);

                //Pausing any storyline specific things
                if (GameObject.Find("tentPopup"))
                {
                    // foodPopup is looked up only when tentPopup exists, and both are hidden by
                    // scaling them to zero.
                    GameObject.Find("tentPopup").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
                    GameObject.Find("foodPopup").GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
                }

                //Pausing things in normal level playing
                if (GameObject.Find("voiceOver"))
                {
                    // pauseVO records on the pause menu that the voice-over was paused here; it is
                    // set only when the audio was actually playing.
                    if (GameObject.Find("voiceOver").GetComponent<AudioSource>().isPlaying)//Only do all associated stops if the VO is playing
                    {
                        SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<pauseMenu>().pauseVO = true;
                        GameObject.Find("voiceOver").GetComponent<AudioSource>().Pause();
                        GameObject.Find("VOCanvas").GetComponent<Canvas>().enabled = false;
                    }
                }
                if (GameObject.Find("Canvas"))
                {
                    GameObject.Find("Canvas").GetComponent<Canvas>().enabled = false;
                }
                if (GameObject.Find("dadFly"))
                {
                   GameObject.Find("dadFly").GetComponent<AudioSource>().Pause();
                }
                // The settings box is hidden, the controller popup is deactivated and the blur on
                // the main camera is turned on.
                GameObject.Find("settingBox").GetComponent<CanvasGroup>().alpha = 0f;
                GameObject.Find("settingBox").GetComponent<CanvasGroup>().interactable = false;
                SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<pauseMenu>().controllerPopUp.SetActive(false);
                GameObject.Find("MainCam").GetComponent<BlurOptimized>().enabled = true;
                // GameObject.Find returns only active objects, so foodDeath, tentDeath and logo
                // are each handed to the pause menu before being deactivated, and that reference
                // is the only handle left to them. When one is absent, its reference is set to
                // null so none is left over from an earlier pause.
                if (GameObject.Find("foodDeath"))
                {
                    SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<pauseMenu>().foodGO = GameObject.Find("foodDeath");
                    GameObject.Find("foodDeath").SetActive(false);
                }
                else
                {
                    SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<pauseMenu>().foodGO = null;
                }
                if (GameObject.Find("tentDeath"))
                {
                    SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<pauseMenu>().tentGO = GameObject.Find("tentDeath");
                    GameObject.Find("tentDeath").SetActive(false);
                }
                else
                {
                    SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<pauseMenu>().tentGO = null;
                }
                if (GameObject.Find("logo"))
                {
                    SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<pauseMenu>().logoGO = GameObject.Find("logo");
                    GameObject.Find("logo").SetActive(false);
                }
                else
                {
                    SetupObj.GetComponent<qualitySetup>().pauseCanvas.GetComponent<pauseMenu>().logoGO = null;
                }
            }
        }

        // Runs whether or not the player is dead, and moves the boy toward piggySpot in three
        // stages by distance.
        if (walkToDad)
        {
            float dist = Vector3.Distance(GameObject.Find("piggySpot").transform.position, boyVar.transform.position);
            Vector3 forward = boyVar.transform.TransformDirection(Vector3.forward);
                    
            // The angle is between the two position vectors measured from the world origin; the
            // turn below runs whenever it is above zero.
            float angle = Vector3.Angle(dadVar.transform.position, boyVar.transform.position);

            if (angle > 0)
            {
                Vector3 targetDir = dadVar.transform.position - boyVar.transform.position;
                targetDir = targetDir.normalized;
                Quaternion targetRotation = Quaternion.LookRotation(targetDir);

                // Only the yaw of the look rotation is kept, so the boy turns to face the dad
                // without tilting. Slerp by Time.deltaTime × 12 closes about a fifth of the gap
                // per frame at 60 fps (1/60 × 12 = 0.2).
                Quaternion newYRotation = Quaternion.Euler(new Vector3(0, targetRotation.eulerAngles.y, 0));


                boyVar.transform.rotation = Quaternion.Slerp(boyVar.transform.rotation, newYRotation, Time.deltaTime * 12);

            }
 
            // Beyond 0.5 units the boy walks forward at 3 units per second with SimpleMove, which
            // applies gravity itself.
            if (dist > 0.5f)
            {
                boyVar.GetComponent<CharacterController>().SimpleMove(forward * 3f);
            }
            else if (dist > 0.1f)
            {
                // Between 0.1 and 0.5 units, his own movement and selection are switched off and
                // he is parented to DadWalk3 so he moves with the dad, while MoveTowards slides
                // him to piggySpot at 2 units per second.
                boyVar.GetComponent<CharacterMotor>().enabled = false;
                boyVar.GetComponent<ThidPersonExampleController>().enabled = false;
                boyVar.GetComponent<ThidPersonExampleController>().selectedPlayer = false;

                boyVar.transform.SetParent(GameObject.Find("DadWalk3").transform);

                boyVar.transform.position = Vector3.MoveTowards(boyVar.transform.position, GameObject.Find("piggySpot").transform.position, 2f * Time.deltaTime);
            }
            else
            {
                // At 0.1 units or less the walk ends, and the piggy state is set on both
                // characters, and on the egg when eggBoy is set.
                walkToDad = false;
                piggyback = true;
                carryingBoy = true;

                dadAudio.GetComponent<AudioSource>().Play();

                dadVar.GetComponent<ThidPersonExampleController>().piggy = true;
                boyVar.GetComponent<ThidPersonExampleController>().piggy = true;
                if (eggBoy)
                {
                    eggVar.GetComponent<eggAnimate>().piggy = true;
                }
                if (!bowed)
                {
                    GameObject.Find("Button 6").GetComponent<Image>().sprite = Action3;
                }
                // Markers are turned off while the boy is carried; noneBtn runs after charMarkers
                // is cleared.
                if (charMarkers)
                {
                    markerBoy.SetActive(false);
                    charMarkers = false;
                    noneBtn();
                }

                // BoyWalk3 is snapped onto piggySpot's pose before being parented to the dad's
                // bone. SetParent keeps that world pose by default, so he stays at the spot and
                // then follows the bone.
                GameObject.Find("BoyWalk3").transform.position = GameObject.Find("piggySpot").transform.position;
                GameObject.Find("BoyWalk3").transform.rotation = GameObject.Find("piggySpot").transform.rotation;
                GameObject.Find("BoyWalk3").transform.eulerAngles = GameObject.Find("piggySpot").transform.eulerAngles;
                GameObject.Find("BoyWalk3").transform.SetParent(GameObject.Find("DadWalk3").transform.Find("Armature/Armature|Bone/Armature|Bone.001/Armature|Bone.003"));

                GameObject.Find("BoyWalk3").transform.localPosition.Set(0f, 2f, -0.5f);

                bothBtn();
            }
        }

    }
}
