/*
 * Handles HUD buttons that give the dog orders (go to the nearest bonfire, follow dadVar, stay),
 * mount or dismount a horse, and end slow motion. The three dog orders share one sequence. Each
 * acts only while dogMenu and dogMenuPrecise are both true, and sets the flags, timers and task
 * string on the dog's dogMove component. Each then swaps the status icon, disables the menu
 * buttons and fades the menu graphics out. Finally it clears dogMenuPrecise and schedules
 * dogMenuAlpha 0.9 s later, so a second press is ignored until dogMenuPrecise is set true again.
 * horseBtn uses the horsing field to choose between mounting and dismounting.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityStandardAssets.ImageEffects;

public partial class hudBtns : MonoBehaviour
{   
    /// <summary>
    /// Sends the dog to the bonfire-tagged object nearest to dadVar and then closes the dog menu.
    /// </summary>
    public void dogFindFire()
    {
        if (dogMenu && dogMenuPrecise)
        {
            // Clears the UI selection so the pressed button does not stay selected.
            EventSystem.current.SetSelectedGameObject(null);
            // Cancels any pending dogMenuToggle call so it cannot fire after an order has already
            // closed the menu.
            CancelInvoke("dogMenuToggle");
            GameObject dogBtn = GameObject.Find("dogBtn");
            // Moves the dog button 1000 units up on its anchor, off screen, rather than disabling
            // it.
            dogBtn.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 1000, 0);
            GameObject[] bonfs = GameObject.FindGameObjectsWithTag("bonfire");
            // Starting dist at 1000 means only bonfires closer than 1000 units can be chosen. With
            // no tagged objects, or none in range, thisFire stays null and the dog gets no order,
            // but the menu still closes below.
            float dist = 1000;
            float currDist = 1000;
            GameObject thisFire = null;
            // Keeps the strictly smallest distance: for fires at 300 and 120 units, 300 < 1000 is
            // taken first, then 120 < 300 replaces it. An exact tie keeps the earlier array entry.
            for (int i = 0; i < bonfs.Length; i++)
            {
                currDist = Vector3.Distance(bonfs[i].transform.position, dadVar.transform.position);
                if (currDist < dist)
                {
                    dist = currDist;
                    thisFire = bonfs[i];
                }
            }
            if (thisFire != null)
            {
            dogAudio.GetComponent<AudioSource>().Play();
            // Only one follow mode is set true and all the others false, so dogMove sees a single
            // active mode.
            dogVar.GetComponent<dogMove>().followObj = true;
            dogVar.GetComponent<dogMove>().followDeer = false;
            dogVar.GetComponent<dogMove>().followDAd = false;
            dogVar.GetComponent<dogMove>().followDrone = false;
            dogVar.GetComponent<dogMove>().stay = false;
            dogVar.GetComponent<dogMove>().target = thisFire.transform;
            // Cancelling before Invoke keeps repeated orders from stacking several checkDadClose
            // calls. The check runs 20 s after the latest order.
            dogVar.GetComponent<dogMove>().CancelInvoke("checkDadClose");
            dogVar.GetComponent<dogMove>().Invoke("checkDadClose", 20);
            dogVar.GetComponent<dogMove>().task = "dogFindFire";
            dogVar.GetComponent<TrailRenderer>().enabled = true;
            // Exactly one status icon is shown, matching the order just given. The same pattern
            // repeats in each order method.
            GameObject.Find("dogFireImg").GetComponent<Image>().enabled = true;
            GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
            GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
            GameObject.Find("dogStayImg").GetComponent<Image>().enabled = false;
            GameObject.Find("dogDadImg").GetComponent<Image>().enabled = false;
            }
            // These run outside the thisFire check, so the menu is disabled and faded whether or
            // not a fire was found.
            GameObject.Find("dogDeerBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogFireBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogTentBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogStayBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogDadBtn").GetComponent<Button>().enabled = false;
            // The last argument false makes each fade run on scaled time, so during slow motion
            // the fades take longer in real seconds. Durations differ per element (0.5 s or 0.2
            // s).
            GameObject.Find("dogHolder").GetComponent<Image>().CrossFadeAlpha(0, .5f, false);
            GameObject.Find("dogDeerBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogFireBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogTentBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogStayBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogDadBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("fireScroll").GetComponent<Image>().CrossFadeAlpha(0, .5f, false);
            GameObject.Find("tentScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("stayScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("deerScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dadScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("fireScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("tentScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("stayScrollText").GetComponent<Text>().CrossFadeAlpha(0, .5f, false);
            GameObject.Find("deerScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dadScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            dogMenuPrecise = false;
            // 0.9 s is longer than the longest fade above (0.5 s), so dogMenuAlpha runs after the
            // fades would finish at normal time scale.
            Invoke("dogMenuAlpha", .9f);
        }
    }

    /// <summary>
    /// Makes the dog follow dadVar, first teleporting it next to him if it is more than 20 units
    /// away.
    /// </summary>
    public void dogFollowDad()
    {
        if (dogMenu && dogMenuPrecise)
        {
            EventSystem.current.SetSelectedGameObject(null);
            CancelInvoke("dogMenuToggle");
            if (Vector3.Distance(dogVar.transform.position, dadVar.transform.position) > 20)
            {
                // A warp effect is spawned at the old position, the dog is moved, and a second
                // effect is spawned at the new one. The new spot is one unit along world +z and
                // one unit up from dadVar.
                GameObject warpyEffect = Instantiate(dogVar.GetComponent<dogMove>().warpEffect, dogVar.transform.position, dogVar.transform.rotation);
                warpyEffect.SetActive(true);
                dogVar.transform.position = dadVar.transform.position + Vector3.forward + Vector3.up;
                GameObject warpyEffect2 = Instantiate(dogVar.GetComponent<dogMove>().warpEffect, dogVar.transform.position, dogVar.transform.rotation);
                warpyEffect2.SetActive(true);
            }
            else if (Vector3.Distance(dogVar.transform.position, dadVar.transform.position) > 20)
            {
                bool visibleYesNo = GameObject.Find("spine1_loResSpine5").GetComponent<Renderer>().isVisible;
                RaycastHit groundHit;
                if (!visibleYesNo && Physics.Raycast(GameObject.Find("MainCam").transform.position, -GameObject.Find("MainCam").transform.up, out groundHit, 40) && groundHit.transform != transform && groundHit.transform.gameObject.name == "Terrain")
                {
                    dogVar.transform.position = groundHit.point + Vector3.up;
                }
            }
            GameObject dogBtn = GameObject.Find("dogBtn");
            dogBtn.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 1000, 0);
            dogAudio.GetComponent<AudioSource>().Play();
            // Unlike dogFindFire, no target is set here; followDAd alone selects the mode.
            dogVar.GetComponent<dogMove>().followObj = false;
            dogVar.GetComponent<dogMove>().followDeer = false;
            dogVar.GetComponent<dogMove>().followDAd = true;
            dogVar.GetComponent<dogMove>().followDrone = false;
            dogVar.GetComponent<dogMove>().stay = false;
            // Restarts followDadFunc after 0.1 s. The cancel keeps earlier scheduled calls from
            // running twice.
            dogVar.GetComponent<dogMove>().CancelInvoke("followDadFunc");
            dogVar.GetComponent<dogMove>().Invoke("followDadFunc", .1f);
            dogVar.GetComponent<dogMove>().task = "dogFollowDad";
            // The trail is turned off while following, whereas the bonfire order turns it on.
            dogVar.GetComponent<TrailRenderer>().enabled = false;
            GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
            GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
            GameObject.Find("dogStayImg").GetComponent<Image>().enabled = false;
            GameObject.Find("dogDadImg").GetComponent<Image>().enabled = true;
            GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
            GameObject.Find("dogDeerBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogFireBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogTentBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogStayBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogDadBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogHolder").GetComponent<Image>().CrossFadeAlpha(0, .5f, false);
            GameObject.Find("dogDeerBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogFireBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogTentBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogStayBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogDadBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("fireScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("tentScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("stayScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("deerScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dadScroll").GetComponent<Image>().CrossFadeAlpha(0, .5f, false);
            GameObject.Find("fireScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("tentScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("stayScrollText").GetComponent<Text>().CrossFadeAlpha(0, .5f, false);
            GameObject.Find("deerScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dadScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            dogMenuPrecise = false;
            Invoke("dogMenuAlpha", .9f);
        }
    }

    /// <summary>
    /// Stops the dog in place: clears every follow mode, cancels both dogMove timers, raises drag
    /// and switches to the idle animation.
    /// </summary>
    public void dogStay()
    {
        if (dogMenu && dogMenuPrecise)
        {
            EventSystem.current.SetSelectedGameObject(null);
            CancelInvoke("dogMenuToggle");
            GameObject dogBtn = GameObject.Find("dogBtn");
            dogBtn.GetComponent<RectTransform>().anchoredPosition3D = new Vector3(0, 1000, 0);
            dogVar.GetComponent<dogMove>().stay = true;
            dogVar.GetComponent<dogMove>().followObj = false;
            dogVar.GetComponent<dogMove>().followDeer = false;
            dogVar.GetComponent<dogMove>().followDAd = false;
            dogVar.GetComponent<dogMove>().followDrone = false;
            // Both scheduled dogMove calls are cancelled so neither a distance check nor the
            // follow routine resumes movement after the stay order.
            dogVar.GetComponent<dogMove>().CancelInvoke("checkDadClose");
            dogVar.GetComponent<dogMove>().CancelInvoke("followDadFunc");
            dogVar.GetComponent<dogMove>().task = "dogStay";
            // A drag of 1 slows any remaining velocity so the dog settles instead of sliding.
            dogVar.GetComponent<Rigidbody>().drag = 1;
            // dogAvoidRot runs 0.3 s later, after the raised drag has had a few frames to act.
            Invoke("dogAvoidRot", .3f);
            dogAudio.GetComponent<AudioSource>().Play();
            dogVar.GetComponent<TrailRenderer>().enabled = false;
            // The idle clip is cross-faded over 0.15 s and then also started with Play.
            dogVar.GetComponent<Animation>().CrossFade("idle", .15f);
            dogVar.GetComponent<Animation>().Play("idle");
            GameObject.Find("dogFireImg").GetComponent<Image>().enabled = false;
            GameObject.Find("dogDeerImg").GetComponent<Image>().enabled = false;
            GameObject.Find("dogStayImg").GetComponent<Image>().enabled = true;
            GameObject.Find("dogDadImg").GetComponent<Image>().enabled = false;
            GameObject.Find("dogTentImg").GetComponent<Image>().enabled = false;
            GameObject.Find("dogDeerBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogFireBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogTentBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogStayBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogDadBtn").GetComponent<Button>().enabled = false;
            GameObject.Find("dogHolder").GetComponent<Image>().CrossFadeAlpha(0, .5f, false);
            GameObject.Find("dogDeerBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogFireBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogTentBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogStayBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dogDadBtn").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("fireScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("tentScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("stayScroll").GetComponent<Image>().CrossFadeAlpha(0, .5f, false);
            GameObject.Find("deerScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dadScroll").GetComponent<Image>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("fireScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("tentScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("stayScrollText").GetComponent<Text>().CrossFadeAlpha(0, .5f, false);
            GameObject.Find("deerScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            GameObject.Find("dadScrollText").GetComponent<Text>().CrossFadeAlpha(0, .2f, false);
            dogMenuPrecise = false;
            Invoke("dogMenuAlpha", .9f);
        }
    }

    /// <summary>
    /// Puts the dog's rigidbody to sleep and immediately wakes it again. It is called only through
    /// the delayed Invoke in dogStay.
    /// </summary>
    void dogAvoidRot()
    {
        dogVar.GetComponent<Rigidbody>().Sleep();
        dogVar.GetComponent<Rigidbody>().WakeUp();
    }

    /// <summary>
    /// Leaves slow motion: restores Time.timeScale to 1, stops the depleting routine and starts
    /// sloMoReplenish immediately and every second after.
    /// </summary>
    void reDoTimeScale()
    {
        isInSloMo = false;
        Time.timeScale = 1;
        CancelInvoke("sloMoDeplete");
        InvokeRepeating("sloMoReplenish", 0, 1f);
        // GameObject.Find only returns active objects, so the pause canvas is switched on just
        // long enough to reach its pauseMenu and clear inSloMo, then switched off again.
        SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(true);
        GameObject.Find("pauseCanvas").GetComponent<pauseMenu>().inSloMo = false;
        SetupObj.GetComponent<qualitySetup>().pauseCanvas.SetActive(false);
        // The vignette component may be absent on the camera. When present, blurSpread and blur
        // are set back from the stored vignetting and vignettingCorner fields.
        if (GameObject.Find("MainCam").GetComponent<VignetteAndChromaticAberration>())
        {
            GameObject.Find("MainCam").GetComponent<VignetteAndChromaticAberration>().blurSpread = vignetting; //Blur offset
            GameObject.Find("MainCam").GetComponent<VignetteAndChromaticAberration>().blur = vignettingCorner; //Blur amount
        }
        // Fades the gauge over 2 s with ignoreTimeScale true, so the fade length does not depend
        // on the time scale.
        GameObject.Find("sloMoBar").GetComponent<Image>().color = new Color32(255, 99, 99, 255);
        GameObject.Find("sloMoGauge").GetComponent<Image>().CrossFadeAlpha(0, 2, true);
        // Removes any low-pass filter on the two characters, each checked separately so one
        // missing filter does not stop removal of the other.
        if (boyVar.GetComponent<AudioLowPassFilter>())
        {
            Destroy(boyVar.GetComponent<AudioLowPassFilter>());
        }
        if (dadVar.GetComponent<AudioLowPassFilter>())
        {
            Destroy(dadVar.GetComponent<AudioLowPassFilter>());
        }
    }

    /// <summary>
    /// Toggles riding. When not horsing, it tries to mount horseThisObj, or ends an active push.
    /// When horsing, it dismounts.
    /// </summary>
    public void horseBtn()
    {
        if (!horsing)
        {
            // Nothing happens unless dadmove is true on the DadWalk3 component.
            if (GameObject.Find("DadWalk3").GetComponent<ignorecollison>().dadmove)
            {
                GameObject closeDad = GameObject.Find("closeToDad");
                // The closeToDad collider is enabled before its bounds are compared, and it is
                // left enabled afterwards.
                closeDad.GetComponent<Collider>().enabled = true;
                // The test compares axis-aligned bounding boxes, not exact collider shapes.
                if (closeDad.GetComponent<Collider>().bounds.Intersects(horseThisObj.GetComponent<Collider>().bounds))
                {
                    bool ladder = dadVar.GetComponent<ThidPersonExampleController>().ladder;
                    bool isPush = dadVar.GetComponent<ThidPersonExampleController>().pushing;
                    // Climbing a ladder or pushing blocks mounting.
                    if (!ladder && !isPush)
                    {
                        // Both halves require !carrying, so the piggyback value has no effect:
                        // mounting proceeds whenever the character is not carrying.
                        if ((!carrying && piggyback) || (!carrying && !piggyback))
                        {
                            // Mounting deselects both characters and disables the dad's
                            // CharacterController and CharacterMotor so they do not move him. It
                            // then snaps him to the horseplaceDad point and parents him there, so
                            // he moves with the horse's hips.
                            horsing = true;
                            dadVar.GetComponent<ThidPersonExampleController>().selectedPlayer = false;
                            dadVar.GetComponent<ThidPersonExampleController>().hitchHorse = true;
                            boyVar.GetComponent<ThidPersonExampleController>().selectedPlayer = false;
                            dadVar.GetComponent<CharacterController>().enabled = false;
                            dadVar.GetComponent<CharacterMotor>().enabled = false;
                            dadVar.transform.position = horseThisObj.transform.Find("Root/Hips/horseplaceDad").transform.position;
                            dadVar.transform.rotation = horseThisObj.transform.Find("Root/Hips/horseplaceDad").transform.rotation;
                            dadVar.transform.SetParent(horseThisObj.transform.Find("Root/Hips/horseplaceDad").transform);
                        }
                    }
                    else if (isPush)
                    {
                        // While pushing, the button ends the push instead: it hides pushBtn by
                        // scaling it to zero and fades the popup. It also detaches pushThisObj and
                        // clears both the controller's pushing flag and this class's own.
                        GameObject pushBtn = GameObject.Find("pushBtn");
                        pushBtn.transform.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
                        GameObject.Find("poupPush").GetComponent<Image>().CrossFadeAlpha(0, 1f, false);
                        dadVar.GetComponent<ThidPersonExampleController>().pushing = false;
                        pushThisObj.transform.SetParent(null);
                        pushing = false;
                    }
                }
                else
                {
                    // Without overlap, the motor is re-enabled and horsing stays false.
                    dadVar.GetComponent<CharacterMotor>().enabled = true;
                    horsing = false;
                }
            }
        }
        else
        {
            // Dismounting restores movement and selection for both characters and clears
            // hitchHorse.
            dadVar.GetComponent<CharacterMotor>().enabled = true;
            horsing = false;
            dadVar.GetComponent<ThidPersonExampleController>().selectedPlayer = true;
            boyVar.GetComponent<ThidPersonExampleController>().selectedPlayer = true;
            dadVar.GetComponent<ThidPersonExampleController>().hitchHorse = false;
            // The petHorse object is optional. If it exists, it is marked unreigned and its
            // unReign runs 0.5 s later.
            if (GameObject.Find("petHorse"))
            {
                GameObject.Find("petHorse").GetComponent<pethorse>().reigned = false;
                GameObject.Find("petHorse").GetComponent<pethorse>().Invoke("unReign", .5f);
            }
            dadVar.GetComponent<CharacterController>().enabled = true;
            dadVar.GetComponent<CharacterMotor>().enabled = true;
            // Setting transform.position is in world space, so the dad lands one unit along world
            // +x from the horse even while still parented. He is detached on the next line.
            dadVar.transform.position = horseThisObj.transform.position + Vector3.right;
            dadVar.transform.SetParent(null);
            GameObject horseBtn = GameObject.Find("horseBtn");
            // The horse button is hidden by scaling it to zero; it stays active in the hierarchy.
            horseBtn.transform.GetComponent<RectTransform>().localScale = new Vector3(0, 0, 0);
        }
    }
}
