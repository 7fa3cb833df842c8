/*
 * Runs a one-time switch. The first matching body to step on the plate, once any diamond
 * requirement is met, sinks the plate slightly and moves or rotates the linked object by the set
 * offsets. Later entries do nothing because done stays true. The switch plays the press sounds and
 * can turn the MainCam follow camera and its depth-of-field target toward camTargetFocus while the
 * move runs. The camera goes back to a character through endAudio after intime when playAudio is
 * set, or through returnCam after ReturnCamDelay otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
public class StandonButtonONeShot : MonoBehaviour {

    public GameObject movingObject;
    public float intime = 15;
    public GameObject objectUsedAsTrigger;
    public GameObject objectUsedAsTrigger2;
    public GameObject objectUsedAsTrigger3;
    public string triggerName;
    float movingy2;
    public bool lockForDiamonds;
    public int dadDiamonds;
    public int boyDiamonds;
    public Canvas enableCanvas;
    public bool disableGravity;
    public bool localmove = true;
    public bool rotate = false;
    public GameObject forceoffObj;
    public bool charBool;
    public bool setCam;
    public bool setCamAngle;
    /// <summary>
    /// Follow rotation and height used while the camera watches the move, applied only when
    /// setCamAngle is on.
    /// </summary>
    public float camTargetangle = 33;
    public float camTargetheight = 40;
    public Transform camTargetFocus;
    /// <summary>
    /// Follow rotation saved before the camera turns. Only returnCam restores it.
    /// </summary>
    float ReturnCamAngle;
    public int ReturnCamDelay = 6;
    /// <summary>
    /// Latches after the first accepted entry, which makes the switch one-shot.
    /// </summary>
    bool done;
    /// <summary>
    /// Character the camera returns to: the entering BoyWalk3, or DadWalk3 for any other entrant.
    /// </summary>
    Transform camTarget;
    float startingy;
    float startingWallx;
    float startingWally;
    float startingWallz;
    public float movingWallx;
    public float movingWally;
    public float movingWallz;
    float movingWallx2;
    float movingWally2;
    float movingWallz2;
    public bool playAudio;
    public bool playAudioOnMovingObj = true;
    public float delayAudio;
    public AudioClip PUAudio;
    GameObject audioGO;

    GameObject mainCamera;
    GameObject boundy;
    GameObject boundy2;
    GameObject boundy3;
    // Use this for initialization
    private void Start()
    {
        boundy = objectUsedAsTrigger2;
        boundy2 = objectUsedAsTrigger3;
        boundy3 = gameObject;
        startingy = gameObject.transform.localPosition.y;
        startingWallx = movingObject.transform.localPosition.x;
        startingWally = movingObject.transform.localPosition.y;
        startingWallz = movingObject.transform.localPosition.z;
        movingWallx2 = movingWallx + startingWallx;
        movingWally2 = movingWally + startingWally;
        movingWallz2 = movingWallz + startingWallz;
        audioGO = GameObject.Find("AudioObj");
        // Without a chosen focus, the camera watches the linked object itself.
        if (!camTargetFocus) { camTargetFocus = movingObject.transform; }
    }
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name || col.gameObject.name == triggerName)
        {

            int dadPUs = 0;
            int boyPUs = 0;
            mainCamera = GameObject.Find("MainCam");
                dadPUs = GameObject.Find("DadWalk3").GetComponent<ignorecollison>().diamondCount;
                boyPUs = GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().diamondCount;
            // For example, boyDiamonds 2 and dadDiamonds 3 open the plate only when BoyWalk3 holds
            // at least 2 and DadWalk3 at least 3. With lockForDiamonds false, the counts are
            // ignored.
            if ((lockForDiamonds == false) || ((boyPUs >= boyDiamonds && dadPUs >= dadDiamonds && lockForDiamonds == true)))
            {
                if (done == false)
                {
                    done = true;
                    // The plate dips only 0.01, a much shallower press than the held plate.
                    movingy2 = startingy - .01f;
                    movingWallx2 = movingWallx + startingWallx;
                    movingWally2 = movingWally + startingWally;
                    movingWallz2 = movingWallz + startingWallz;
                    if (playAudio)
                    {
                        if(playAudioOnMovingObj)
                        movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
                        else
                        {
                            AudioSource audio = GetComponent<AudioSource>();
                            audio.PlayDelayed(delayAudio);
                        }

                    }
                    // The pickup clip plays on AudioObj every time the switch fires, whether or
                    // not playAudio is set.
                    audioGO.GetComponent<AudioSource>().PlayOneShot(PUAudio, 1);
                    iTween.MoveTo(gameObject, iTween.Hash("y", movingy2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 1, "oncomplete", "AstarScan"));
                    if (!rotate) {
                        iTween.MoveTo(movingObject, iTween.Hash("x", movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", localmove, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", intime, "oncomplete", "AstarScan"));
                    }else
                    {
                        // In rotate mode the offsets are Euler angles added to the current
                        // rotation rather than added to the start position.
                        iTween.RotateAdd(movingObject, iTween.Hash("x", movingWallx, "y", movingWally, "z", movingWallz, "islocal", localmove, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", intime, "oncomplete", "AstarScan"));
                    }
                    if (setCam)
                    {
                        float distcheck =  GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;
                        // A follow distance under 10 is widened to 20 so the move stays in view.
                        if (distcheck < 10) { GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = 20; }
                        mainCamera.GetComponent<smoothfollow>().target = camTargetFocus;
                        mainCamera.GetComponent<FxPro>().DOFParams.Target = camTargetFocus;
                      
                        ReturnCamAngle = mainCamera.GetComponent<smoothfollow>().targetRotation;
                        if (setCamAngle)
                        {
                            mainCamera.GetComponent<smoothfollow>().targetRotation = camTargetangle;
                            mainCamera.GetComponent<smoothfollow>().height = camTargetheight;
                          
                            // Snaps the camera's yaw at once instead of waiting for the follow to
                            // turn.
                            mainCamera.transform.rotation = Quaternion.Euler(new Vector3(mainCamera.transform.eulerAngles.x, camTargetangle, mainCamera.transform.eulerAngles.z));

                        }
                        if (col.gameObject.name == "BoyWalk3")
                        {
                            camTarget = col.gameObject.transform;
                        }
                        else
                        {
                            camTarget = GameObject.Find("DadWalk3").transform;
                        }
                        // With audio, endAudio stops the sound and returns the camera after
                        // intime. Without audio, returnCam returns it after ReturnCamDelay
                        // seconds.
                        if (playAudio) { Invoke("endAudio", intime); } else { Invoke("returnCam", ReturnCamDelay); }
                        // Freezes the returning character's ThidPersonExampleController while the
                        // camera is away, except when the focus is DadWalk3 itself.
                        camTarget.GetComponent<ThidPersonExampleController>().deactivated = true;
                        if (camTargetFocus == GameObject.Find("DadWalk3").transform)
                        {
                            camTarget.GetComponent<ThidPersonExampleController>().deactivated = false;
                        }

                      
                    }
                    else { if (playAudio) { Invoke("endAudio", intime); } }

                }
            }
        }
    }
    /// <summary>
    /// Points the camera and depth of field back at camTarget, restores the saved follow rotation
    /// and unfreezes the character.
    /// </summary>
    void returnCam()
    {
        GameObject.Find("MainCam").GetComponent<smoothfollow>().target = camTarget;
        GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation = ReturnCamAngle;
        GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = camTarget;
        camTarget.GetComponent<ThidPersonExampleController>().deactivated = false;
    }

    /// <summary>
    /// Fades or stops the press sound. With setCam, it also hands the camera back to camTarget
    /// while leaving the changed rotation and height in place.
    /// </summary>
    void endAudio()
    {
        if (playAudioOnMovingObj)
            movingObject.GetComponent<fadeAudio>().enabled = true;
        else
        {
            AudioSource audio = GetComponent<AudioSource>();
            audio.Stop();
        }
        if (setCam)
        {
            GameObject.Find("MainCam").GetComponent<smoothfollow>().target = camTarget;
        
        GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = camTarget;
            camTarget.GetComponent<ThidPersonExampleController>().deactivated = false;
        }
    }
}
