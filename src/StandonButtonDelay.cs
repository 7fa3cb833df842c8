/*
 * Runs a pressure plate that sinks while chosen bodies stand on it and slides a linked object out
 * by a set offset, then sends both back when the plate empties. OnTriggerEnter and OnTriggerExit
 * share a head count in insideTrig and an on flag in isON. They scale each move's duration by how
 * far the linked object still has to travel, so a reversal partway through takes proportionally
 * less time. DadWalk3 can ride the plate as a child and is released through parentFunc shortly
 * after it leaves. The delayed checkIfOn can force the plate off through ForceOffButton, whose
 * tweens end by calling TuronOffIsOn.
 */
using UnityEngine;
using UnityEngine.UI;
public class StandonButtonDelay : MonoBehaviour {

    public GameObject movingObject;
    /// <summary>
    /// Full-travel durations in seconds. Each move scales them by the share of the distance still
    /// to cover.
    /// </summary>
    public float intime = 15;
    public float outTime = 15;
    public GameObject objectUsedAsTrigger;
    public GameObject objectUsedAsTrigger2;
    public GameObject objectUsedAsTrigger3;
    public string triggerName;
    /// <summary>
    /// Pressed height target, recomputed as startingy lowered by 0.15 on each press.
    /// </summary>
    float movingy2;
    public int dadDiamonds;
    public int boyDiamonds;
    public Canvas enableCanvas;
    public bool disableGravity;
    public bool localmove = true;
    public float delayTime = .1f;
    public bool parentObj = true;
    float startingy;
    float startingWallx;
    float startingWally;
    float startingWallz;
    public float movingWallx;
    public float movingWally ;
    public float movingWallz;
    float movingWallx2;
    float movingWally2;
    float movingWallz2;
    /// <summary>
    /// True while the linked object is out or heading out. Entries start an outward move only when
    /// it is false, and the exit paths, checkIfOn and TuronOffIsOn clear it.
    /// </summary>
    public bool isON;
    /// <summary>
    /// Number of qualifying bodies on the plate. BoyWalk3 is counted at most once through boyIn,
    /// and a DadWalk3 that enters while carrying takes its own increment back.
    /// </summary>
    public float insideTrig;
    public GameObject forceoffObj;
    bool piggyin;
    public bool charBool;
    /// <summary>
    /// Distance between the linked object's start and its offset target, measured once in Start.
    /// Every duration divides by it, so the three offsets must not all be zero. Offsets (0, 4, 0)
    /// give 4.
    /// </summary>
    public float dist;
    public float dist2;

    public bool playAudio;
    public bool playAudioOnMovingObj;
    public float delayAudio;
    bool boyIn;

    GameObject boundy;
    GameObject boundy2;
    GameObject boundy3;
    /// <summary>
    /// World scale of DadWalk3 at Start, put back by parentFunc after unparenting.
    /// </summary>
    Vector3 dadscale;
    /// <summary>
    /// Set when an entry made DadWalk3 a child of the plate, so the exit knows to release it.
    /// </summary>
    bool didParent;
    // Use this for initialization
    private void Start()
    {
        boundy = objectUsedAsTrigger2;
        boundy2 = objectUsedAsTrigger3;
        boundy3 = gameObject;
        // Rest positions are read once, so the plate and the linked object must be in their rest
        // poses when Start runs.
        startingy = gameObject.transform.localPosition.y;
        startingWallx = movingObject.transform.localPosition.x;
        startingWally = movingObject.transform.localPosition.y;
        startingWallz = movingObject.transform.localPosition.z;
        // Target is start plus offset. For example, start y 2 with movingWally 3 gives 5.
        movingWallx2 = movingWallx + startingWallx;
        movingWally2 = movingWally + startingWally;
        movingWallz2 = movingWallz + startingWallz;

        dist = Vector3.Distance(new Vector3(movingWallx2, movingWally2, movingWallz2), localmove ? movingObject.transform.localPosition : movingObject.transform.position);

        dadscale = GameObject.Find("DadWalk3").transform.lossyScale;
        // Empty second and third trigger slots fall back to the first, so the name checks and
        // bounds tests never read a missing object.
        if(objectUsedAsTrigger2 == null)
        {
            objectUsedAsTrigger2 = objectUsedAsTrigger;
        }
        if (objectUsedAsTrigger3 == null)
        {
            objectUsedAsTrigger3 = objectUsedAsTrigger;
        }
    }
    private void OnTriggerEnter(Collider col)
    {
        // The piggyback and carrying flags come from the hudBtns component on the object named
        // Button.
        bool piggy = GameObject.Find("Button").GetComponent<hudBtns>().piggyback;
        bool carrying = GameObject.Find("Button").GetComponent<hudBtns>().carrying;
        if (piggy && !carrying && col.gameObject.name  == "BoyWalk3")
        {
            //dont do stuff when boy commes in piggy
        }else
        if (col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name || col.gameObject.name == triggerName)
        {
        // BoyWalk3 adds to the count only on its first counted entry. Any other matching body adds
        // one on every entry.
        if (boyIn == false && col.gameObject.name == "BoyWalk3")
              {
                boyIn = true;
                insideTrig++;
              }
       else if (col.gameObject.name != "BoyWalk3")
              {
                insideTrig++;
              }
         // When the linked button is on, only the plate sinks. The linked object stays put, and
         // isON is set so that a later exit takes the plate-only reset path.
         if (forceoffObj != null && forceoffObj.GetComponent<StandonButton>().isON)
            {
            isON = true;
            movingy2 = startingy - .15f;
            if (col.gameObject.name == "DadWalk3")
            {
                    // DadWalk3 becomes a child of the plate with its CharacterMotor off, unless
                    // its reverseBehavior is playing or parentObj is false.
                    if (col.GetComponent<reverseBehavior>().playing == false && parentObj == true)
                    {

                        col.transform.SetParent(transform);
                        col.GetComponent<CharacterMotor>().enabled = false;
                        didParent = true;
                    }
                    if (GameObject.Find("Button").GetComponent<hudBtns>().piggyback == true) {
                    piggyin = true;
                   }
                // While carrying, DadWalk3 removes the count it just added.
                if (GameObject.Find("Button").GetComponent<hudBtns>().carrying)
                {
                    insideTrig--;
                }
                 }
           
            iTween.MoveTo(gameObject, iTween.Hash("y", movingy2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", delayTime, "time", 1,"oncomplete","AstarScan"));
            }else
            {
                    // Halts tweens left running by an earlier exit, so the new move starts from
                    // wherever the plate and linked object are now.
                    if (isON == false)
                    {
                    iTween.Stop(gameObject);
                iTween.Stop(movingObject);
                    }
                if (col.gameObject.name == "DadWalk3")
                {
                    if (col.GetComponent<reverseBehavior>().playing == false && parentObj == true)
                    {
                        col.transform.SetParent(transform);
                        col.GetComponent<CharacterMotor>().enabled = false;
                        didParent = true;
                    }
                    if (GameObject.Find("Button").GetComponent<hudBtns>().piggyback == true)
                    {
                        piggyin = true;
                    }
                    if (GameObject.Find("Button").GetComponent<hudBtns>().carrying)
                    {
                        insideTrig--;
                    }
                }
                // Other matching objects are pulled to the plate's position, 1 unit above it,
                // unless the player is currently carrying this exact object.
                if (col.gameObject.name != "DadWalk3" && col.gameObject.name != "BoyWalk3")
                {
                     if (GameObject.Find("Button").GetComponent<hudBtns>().carryingThisobj == col.gameObject && GameObject.Find("Button").GetComponent<hudBtns>().carrying)
                    {
                        //dont move back
                    }
                    else
                    {
                        iTween.MoveTo(col.gameObject, iTween.Hash("x", transform.position.x, "y", transform.position.y + 1f, "z", transform.position.z, "easeType", "easeInOutCubic", "loopType", "none", "delay", delayTime, "time", 1f));
                        iTween.RotateTo(col.gameObject, iTween.Hash("x", transform.rotation.x, "y", transform.rotation.y, "z", transform.rotation.z, "easeType", "easeInOutCubic", "loopType", "none", "delay", delayTime, "time", 1f));
                    }
                }
                    // The outward move starts only when the plate is off, so a second body
                    // stepping onto a pressed plate changes nothing but the count.
                    if (isON == false)
                    {
                        movingy2 = startingy - .15f;
                        movingWallx2 = movingWallx + startingWallx;
                        movingWally2 = movingWally + startingWally;
                        movingWallz2 = movingWallz + startingWallz;
                        dist2 = Vector3.Distance(new Vector3(movingWallx2, movingWally2, movingWallz2), localmove ? movingObject.transform.localPosition : movingObject.transform.position);
                       // Suppose intime is 15 and dist is 4, and a half-finished return leaves the
                       // linked object 2 units short of its target. The move then takes 15 * 2 / 4
                       // = 7.5 seconds.
                       float calc = intime * (dist2 / dist);
                        if (playAudio)
                        {
                            if (playAudioOnMovingObj)
                            {
                                movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
                                // Any pending fade is dropped first, so only the newest move's end
                                // triggers it.
                                CancelInvoke("endAudio");
                                Invoke("endAudio", calc);
                            }
                            else
                            {
                                AudioSource audio = GetComponent<AudioSource>();
                                audio.PlayDelayed(delayAudio);
                            }
                        }
                        iTween.MoveTo(gameObject, iTween.Hash("y", movingy2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", delayTime, "time", 1, "oncomplete", "AstarScan"));
                        // islocal follows localmove, so the target coordinates are applied in
                        // local or world space to match.
                        iTween.MoveTo(movingObject, iTween.Hash("x", movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", localmove, "easeType", "easeInOutCubic", "loopType", "none", "delay", delayTime, "time", calc, "oncomplete", "AstarScan"));
                        isON = true;
                    // Turning this plate on also forces the linked button off if it reports itself
                    // on.
                    if(forceoffObj != null)
                    {
                        if (forceoffObj.GetComponent<StandonButton>().isON)
                        {
                            forceoffObj.GetComponent<StandonButton>().ForceOffButton();
                        }

                    }
                }
            }
        }
  
    }

 

    private void OnTriggerExit(Collider col)
    {
        // DadWalk3 exits are handled first because DadWalk3 may be parented to the plate and may
        // carry the boy piggyback.
        if(col.gameObject.name == "DadWalk3")
        {
            iTween.Stop(gameObject);
            // The CharacterMotor comes back now, but the CharacterController stays off until
            // parentFunc re-enables it 0.1 seconds later, after unparenting.
            if (col.GetComponent<reverseBehavior>().playing == false && parentObj == true || didParent)
            {
                didParent = false;
                GameObject.Find("DadWalk3").GetComponent<CharacterMotor>().enabled = true;
                GameObject.Find("DadWalk3").GetComponent<CharacterController>().enabled = false;
                Invoke("parentFunc", 0.1f);
            }

            // If DadWalk3 entered piggyback and leaves piggyback, nothing changes now, and
            // checkIfOn decides in 5 seconds.
            if (GameObject.Find("Button").GetComponent<hudBtns>().piggyback == true && piggyin == true)
            {
                Invoke("checkIfOn", 5f);
            }else
            if ((GameObject.Find("Button").GetComponent<hudBtns>().piggyback == true && piggyin == false))
            {
                // This is a piggyback exit by a DadWalk3 that was not piggyback on entry. It drops
                // DadWalk3's count, plus the boy's count if he was counted, then decides from what
                // remains.
                insideTrig--;
                if (boyIn)
                {
                    insideTrig--;
                    boyIn = false;
                }
                if (insideTrig > 0)
                {
                    // Anyone left keeps the plate on for now, and checkIfOn re-tests the overlap
                    // in 5 seconds.
                    Invoke("checkIfOn", 5f);
                }
                else
                if (forceoffObj != null && forceoffObj.GetComponent<StandonButton>().isON)
                {
                    // With the linked button on, the linked object never moved, so only the plate
                    // is raised.
                    insideTrig = 0;
                    isON = false;
                    movingy2 = startingy - .15f;
                    iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1, "oncomplete", "AstarScan"));
                    insideTrig = 0;
                    Invoke("TuronOffIsOn", 0f);
                }
                else
                {
                    movingWallx2 = startingWallx - movingWallx;
                    movingWally2 = startingWally - movingWally;
                    movingWallz2 = startingWallz - movingWallz;
                    // Return time uses the distance back to the start. With outTime 15, dist 4 and
                    // the linked object 3 units out, the return takes 11.25 seconds.
                    dist2 = Vector3.Distance(new Vector3(startingWallx, startingWally, startingWallz), localmove ? movingObject.transform.localPosition : movingObject.transform.position);
                  float calc = outTime * (dist2 / dist);
                    if (col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name || col.gameObject.name == triggerName)
                    {
                        if (playAudio)
                        {
                            if (playAudioOnMovingObj)
                            {
                                movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
                                CancelInvoke("endAudio");
                                Invoke("endAudio", calc);
                            }
                            else
                            {
                                AudioSource audio = GetComponent<AudioSource>();
                                audio.PlayDelayed(delayAudio);
                            }
                        }
                    }

                    iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1, "oncomplete", ""));
                    iTween.MoveTo(movingObject, iTween.Hash("x", startingWallx, "y", startingWally, "z", startingWallz, "islocal", localmove, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", calc, "oncomplete", ""));
                    insideTrig = 0;
                    Invoke("TuronOffIsOn", 0f);
                }
                // Piggyback cases end here. Other DadWalk3 exits fall through to the shared path
                // below.
                return;

                    
            }
        }
        bool piggy = GameObject.Find("Button").GetComponent<hudBtns>().piggyback;
        bool carrying = GameObject.Find("Button").GetComponent<hudBtns>().carrying;
        if (piggy && !carrying && col.gameObject.name == "BoyWalk3")
        {
            //nothing carrying exiting button
        }else
        {
        if (col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name || col.gameObject.name == triggerName)
        {

        // Every counted exit removes one body.
        insideTrig--;
            // This also removes the boy's count when Dad carries him off the plate piggyback.
            if (boyIn && piggy && !carrying && col.gameObject.name == "DadWalk3")
            {
                insideTrig--;
                boyIn = false;
            }
          // BoyWalk3 leaving on its own frees its slot, so its next entry counts again.
          if (boyIn && col.gameObject.name == "BoyWalk3")
             {
                boyIn = false;
             }

        iTween.Stop(gameObject);
        // checkIfOn is queued on every counted exit, so even with bodies left the plate is
        // re-tested against the trigger objects' bounds in 5 seconds.
        Invoke("checkIfOn", 5f);

           // Bodies remain on the plate, so the plate and the linked object stay where they are.
           if (insideTrig>0)
           {
           }
           else
            if (forceoffObj != null && forceoffObj.GetComponent<StandonButton>().isON)
            {
                insideTrig = 0;
                isON = false;
                movingy2 = startingy - .15f;
                iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1, "oncomplete", "AstarScan"));
                insideTrig = 0;
                Invoke("TuronOffIsOn", 0f);
                }
            else
            {
                movingy2 = gameObject.transform.localPosition.y - startingy;
                movingWallx2 = startingWallx - movingWallx;
                movingWally2 = startingWally - movingWally;
                movingWallz2 = startingWallz - movingWallz;
                dist2 = Vector3.Distance(new Vector3(startingWallx, startingWally, startingWallz), localmove ? movingObject.transform.localPosition : movingObject.transform.position);
                // Same scaling as on entry, but measured back to the start and using outTime.
                float calc = outTime * (dist2 / dist);
                if (playAudio)
                {
                    if (playAudioOnMovingObj)
                    {
                        movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
                        CancelInvoke("endAudio");
                        Invoke("endAudio", calc);
                    }
                    else
                    {
                        AudioSource audio = GetComponent<AudioSource>();
                        audio.PlayDelayed(delayAudio);
                    }
                }
                iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1, "oncomplete", ""));
                iTween.MoveTo(movingObject, iTween.Hash("x", startingWallx, "y", startingWally, "z", startingWallz, "islocal", localmove, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", calc, "oncomplete", ""));
                insideTrig = 0;
                // Each reset path ends by zeroing insideTrig and clearing isON through
                // TuronOffIsOn.
                Invoke("TuronOffIsOn", 0f);
            }

        }
        // Any exit that reaches here clears piggyin, including the ignored piggyback exit of
        // BoyWalk3.
        piggyin = false;
        }
    }
    /// <summary>
    /// Marks the plate off with an empty count. It runs through Invoke and as the oncomplete of
    /// both ForceOffButton tweens.
    /// </summary>
    void TuronOffIsOn()
    {
        
            isON = false;
            insideTrig = 0;
        
    }
    /// <summary>
    /// Returns the plate and the linked object to rest. Unlike the exit paths, the linked object
    /// always takes the full outTime wherever it is, and no sound plays.
    /// </summary>
    public void ForceOffButton()
    {
        isON = false;
        movingy2 = gameObject.transform.localPosition.y - startingy;
        movingWallx2 = startingWallx - movingWallx;
        movingWally2 = startingWally - movingWally;
        movingWallz2 = startingWallz - movingWallz;
        iTween.MoveTo(gameObject, iTween.Hash("y", startingy, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1, "oncomplete", "TuronOffIsOn"));
        iTween.MoveTo(movingObject, iTween.Hash("x", startingWallx, "y", startingWally, "z", startingWallz, "islocal", localmove, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", outTime, "oncomplete", "TuronOffIsOn"));
    }

    /// <summary>
    /// Detaches DadWalk3 to the scene root, turns its CharacterController back on and restores the
    /// scale saved in Start. With no parent, localScale equals world scale.
    /// </summary>
    public void parentFunc()
    {
        GameObject.Find("DadWalk3").transform.SetParent(null);
        GameObject.Find("DadWalk3").GetComponent<CharacterController>().enabled = true;
        GameObject.Find("DadWalk3").transform.localScale = dadscale;
    }
    /// <summary>
    /// Turns on the linked object's fadeAudio component. It is scheduled to fire when the current
    /// move's duration has elapsed.
    /// </summary>
    void endAudio()
    {
        movingObject.GetComponent<fadeAudio>().enabled = true;
    }

    /// <summary>
    /// Delayed re-check after exits. If the plate is still on and none of the three trigger
    /// objects' collider bounds overlap the plate's collider, the plate is forced off and its count
    /// cleared.
    /// </summary>
    void checkIfOn()
    {
        // A plate keyed by triggerName is never forced off here, because the bounds test uses only
        // the three trigger objects. A null or empty string is the only value that gets past this.
        if (isON && !string.IsNullOrEmpty(triggerName))
        {


        } else
        if (isON)
        {
            if (!boundy3.GetComponent<Collider>().bounds.Intersects(objectUsedAsTrigger.GetComponent<Collider>().bounds) && !boundy3.GetComponent<Collider>().bounds.Intersects(objectUsedAsTrigger2.GetComponent<Collider>().bounds)
                && !boundy3.GetComponent<Collider>().bounds.Intersects(objectUsedAsTrigger3.GetComponent<Collider>().bounds))
            {
                ForceOffButton();
                isON = false;                   
                insideTrig = 0;
            }
        }
    }
}
