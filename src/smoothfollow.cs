/*
 * Places and aims a camera behind a target every LateUpdate, easing its yaw toward targetRotation,
 * its height toward target height plus height, and its distance toward distance. In cinematic mode
 * the camera trails a helper transform (target2) that lerps toward the target, not the target
 * itself. Raycasts against objects tagged "terrain" and trigger contacts with solid colliders
 * change height, distance and targetRotation; redampingBool later restores the saved distance and
 * height once a backward ray finds room. With fadeWalls, transWall runs every half second and
 * makes up to three blockers transparent, and fadeVign, fadeVign2 and fadeVign3 fade their alpha.
 * Start must run before LateUpdate, because it creates target2.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]

public class smoothfollow : MonoBehaviour {
	
	public Transform target;
	/// <summary>
	/// Helper transform created in Start; in cinematic mode the camera follows and looks at it
	/// instead of the target, so the view lags behind quick target motion.
	/// </summary>
	private Transform target2;
	/// <summary>
	/// Target seen on the last cinematic frame; when target changes, target2 is snapped to the new
	/// target so it does not glide across from the old one.
	/// </summary>
	private Transform lasTtarget;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public float DistanceDamping = 1.0f;
	public float targetRotation = 33.0f;
	public bool fadeWalls =  false;
 
	public bool bowedAim = false;
 
	public bool camBumper = true;
    public bool BumperHeight = true;
    public bool BumperRot = true;
    public bool highCam = false;
    public float highCamheight;
    public float initialCamheight = 2.0f;
	
 /// <summary>
 /// Number of blockers made transparent so far (0 to 3); it picks which of the three hitObject,
 /// hitShade and rendy slots transWall fills next.
 /// </summary>
 int hits = 0;
	Shader hitShade;
	public GameObject hitObject;
	GameObject dadObject;
	Transform dadWalk;
	Shader hitShade2;
	public GameObject hitObject2;
	
	Shader hitShade3;
	public GameObject hitObject3;
	/// <summary>
	/// Distance eased toward distance each frame; the camera is placed at this value, so changes to
	/// distance show up gradually.
	/// </summary>
	public float currentdistance;
	public float zoomdistance;
	private Vector3 targetpos;
	
    public float actualDist;
    private bool camColliderRot = true;
    /// <summary>
    /// Sign (+1 or -1) for the 20-degree yaw step OnTriggerStay applies to targetRotation, chosen
    /// from which side of the blocker was hit.
    /// </summary>
    private int camColliderRotInt = 1;
    private float vigAmount = 1;
    private float vigAmount2 = 1;
    private float vigAmount3 = 1;
    private GameObject camColliderObj;
    /// <summary>
    /// Set on the first trigger contact so the distance and height saved in bumpeddistance and
    /// bumpedheight are not overwritten by later contacts; redampingBool clears it.
    /// </summary>
    private bool dampingBool = false;
    public bool manualOveridden = false;
    /// <summary>
    /// Distance and height to return to after a collision; redampingBool writes them back into
    /// distance and height.
    /// </summary>
    public float bumpeddistance = 0.0f;
    public float bumpedheight = 0.0f;
    public bool cinematicCam = false;

    private Renderer rendy;
    private Renderer rendy2;
    private Renderer rendy3;
    private Transform depthObj;

    [SerializeField] Vector3 bumperRayOffset;
    [SerializeField] float bumperDistanceCheck = 50.0f;
    [SerializeField] float bumperCameraHeight = 1;

	public bool lockedcam = false;
	public float speed = 2.0f;

	/// <summary>
	/// Set to 50 when terrain is close below or above the camera; on the next frame the value above
	/// 25 briefly turns camBumper off and schedules reBumper and unLock.
	/// </summary>
	public float heightLocker = 0;
	public bool disableCollider = false;
	public bool lockedaim = false;

    private Vector3 FollowObjlastPos;
    private bool centerPos;

	void Start () 
	{
		// Records the target the depth-of-field focus currently follows, so LateUpdate can tell
		// when target changes.
		depthObj = target;
		dadObject = GameObject.Find("DadWalk3");
        dadWalk = GameObject.Find("DadWalk3").transform;
		if (fadeWalls == true)
			InvokeRepeating("transWall", 0,0.5f);
		currentdistance = distance;
            initialCamheight = highCamheight;
        FollowObjlastPos = target.position;
        target2 = new GameObject().transform;
        target2.position = FollowObjlastPos;
        target2.name = "followDadObj";
        lasTtarget = target;

        // A stored "cinematicCam" value of 1 turns cinematic mode on; any other value, or no
        // stored value (defaults to 0), turns it off.
        int cc = PlayerPrefs.GetInt("cinematicCam", 0);
        if (cc == 1)
        { cinematicCam = true; }
        else
        { cinematicCam = false; }
    }
	// Update is called once per frame
	
	void LateUpdate() 
	{
		// Points the FxPro depth-of-field focus at the new target only when target has changed,
		// not every frame.
		if (depthObj != target) 
		{
			FxPro fx = GetComponent<FxPro>();
			fx.DOFParams.Target = target;
			depthObj = target;
		}

        // Early out if we don't have a target
        if (!target) return;
        RaycastHit hit, hit2;

        Vector3 fwd = target.transform.TransformDirection(-1 * Vector3.forward);
		
		if(camBumper)
		{

            // heightLocker is 50 only after a terrain hit on an earlier frame; reBumper re-enables
            // the bumper after 0.1 s and resets it to 0, and unLock releases the joystick lockdown
            // after 1.5 s.
            if (heightLocker > 25 || heightLocker < -5)
            {
                camBumper = false;
                Invoke("reBumper", 0.1f);
                Invoke("unLock", 1.5f);
            }
			
			// Downward ray from the camera: terrain closer than 3 units raises the joystick's
			// minheight to 3, and terrain closer than 2 (0.2 in bowed aim) also raises height by
			// 0.2 per frame.
			if(Physics.Raycast(transform.position, -Vector3.up, out hit, bumperDistanceCheck) && hit.transform != transform) 
			{
				if(hit.transform.gameObject.CompareTag("terrain"))
				{
					if(hit.distance > 3)
					{
						GetComponent<CameraJoystick>().minheight = 0;
					}
					else
					{
						GetComponent<CameraJoystick>().minheight = 3;
					}

                    if (hit.distance < 2 && !bowedAim)
                    {
                        GetComponent<CameraJoystick>().lockdown = true;
                        height = height + 0.2f;
                        heightLocker = 50;
                        heightDamping = 10;
                    }
                    if (hit.distance < 0.2f && bowedAim)
                    {
                        GetComponent<CameraJoystick>().lockdown = true;
                        height = height + 0.2f;
                        heightLocker = 50;
                        heightDamping = 10;
                    }
                }
				else 
				{
					// Reached when the first ray hits something not tagged terrain (but not the
					// camera itself); a terrain hit above the camera raises height by that full
					// hit distance.
					if(Physics.Raycast(transform.position, Vector3.up, out hit, bumperDistanceCheck) && hit.transform != transform)
					{
						if(hit.transform.gameObject.CompareTag("terrain"))
						{
					        GetComponent<CameraJoystick>().lockdown = true;
				            height = height + hit.distance;
                            heightLocker = 50;
                            heightDamping = 10;
                        }						
					}
				}
        	}
        }

        // Calculate the current rotation angles

        float wantedRotationAngle = targetRotation;
		// Worked example of the height damping below: with heightDamping 2 and a 0.02 s frame, t
		// is 0.04, so a camera at y 10 aiming for 15 moves to 10.2 this frame.
		float wantedHeight = target.position.y + height;
		
		float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        float guideHeightBumper = 1;
		
		// Damp the rotation around the y-axis
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		
		// Damp the height
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * guideHeightBumper * Time.deltaTime);
		
		 //Convert the angle into a rotation
		var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
		Vector3 position = target.TransformPoint(0, height, -distance);
        // Eases by DistanceDamping × deltaTime of the gap per frame; OnTriggerStay sets
        // DistanceDamping to 20 for a fast pull-in, and redampingBool sets it to 1 or 0.2 for a
        // slow return.
        currentdistance = Mathf.Lerp(currentdistance, distance, (DistanceDamping) * Time.deltaTime);

        // Straight-line distance from the target to the camera's position before this frame's
        // move.
        actualDist = Vector3.Distance(target.position, transform.position);
			
		Vector3 rotatorz = Vector3.zero;
		if(cinematicCam)
		{
		    if (lasTtarget != target)
		    {
		        target2.transform.position = target.transform.position;
		        lasTtarget = target;
		    }

			if(!bowedAim)
			{
			    //find the player on the screen without a raycast
			    //if not in center, increase speed

		        Vector3 screenPos = GetComponent<Camera>().WorldToViewportPoint(target.position);
		        // Viewport y runs from 0 at the bottom to 1 at the top; if the target is above the
		        // middle or near the bottom, target2 catches up at speed 5 rather than 2.
		        if (screenPos.y > 0.5f || screenPos.y < 0.1f)
		        {
		            speed = 5f;
		        }
		        else
		        {
		            speed = 2f;
		        }

		        // target2 covers speed × deltaTime of its gap each frame, so at speed 2 and 0.02 s
		        // frames it closes 4% of the gap per frame.
		        target2.transform.position = Vector3.Lerp(target2.transform.position, target.transform.position, speed * Time.deltaTime);
		        FollowObjlastPos = target2.transform.position;

		        transform.position = target2.position;
                // Steps back currentdistance along the eased yaw direction; the next lines replace
                // y with the damped height, so only the horizontal offset comes from this step.
                transform.position -= currentRotation * Vector3.forward * currentdistance;
		        target2.position = target2.position;
		        transform.position = new Vector3(transform.position.x,currentHeight, transform.position.z);

		        if (lockedaim == false)
		        {
		            transform.LookAt(target2);

		            if (highCam)
		            {
		                if (!bowedAim)
		                {
		                    // Aims above target2 by (highCamheight/2 + currentdistance/7) scaled
		                    // by currentdistance/20 clamped to 0.6–1.0; e.g. highCamheight 4 and
		                    // distance 14 give (2 + 2) × 0.7 = 2.8 units up.
		                    targetpos = target2.position + Vector3.up * ((highCamheight / 2) + (currentdistance / 7))*Mathf.Clamp(currentdistance / 20, 0.6f, 1.0f);
		                    transform.LookAt(targetpos);
		                }
		                else
		                {
		                    targetpos = target2.position + Vector3.up * highCamheight;
		                    transform.LookAt(targetpos);
		                }
		            }
		            else
		            {
		                transform.LookAt(target2);
		            }
		        }
		    } 
			else 
			{
                // Bowed-aim branch of cinematic mode: the camera follows the target directly, and
                // target2 is snapped onto the target so it has no gap to close if bowed aim ends.
                transform.position = target.position;
                transform.position -= currentRotation * Vector3.forward * currentdistance;
                target2.transform.position = target.transform.position;
                transform.position = new Vector3(transform.position.x,currentHeight, transform.position.z);
                if (lockedaim == false)
                {

                    transform.LookAt(target);

                    if (highCam)
                    {
                        if (!bowedAim)
                        {
                            targetpos = target.position + Vector3.up * ((highCamheight / 2) + (currentdistance / 7)) * Mathf.Clamp(currentdistance / 20, 0.6f, 1.0f);
                            transform.LookAt(targetpos);
                        }
                        else
                        {
                            targetpos = target.position + Vector3.up * highCamheight;
                            transform.LookAt(targetpos);
                        }
                    }
                    else
                    {
                        transform.LookAt(target);
                    }
                }
            }
        }
		else
		{
            // Default mode: the same placement and aim as the cinematic branches, but relative to
            // the target itself with no helper lag.
            transform.position = target.position;
            transform.position -= currentRotation * Vector3.forward * currentdistance;
		    transform.position = new Vector3(transform.position.x,currentHeight, transform.position.z);

		    if (lockedaim == false)
		    {

		        transform.LookAt(target);

		        if (highCam)
		        {
		            if (!bowedAim)
		            {
		                targetpos = target.position + Vector3.up * ((highCamheight / 2) + (currentdistance / 7)) * Mathf.Clamp(currentdistance / 20, 0.6f, 1.0f);
		                transform.LookAt(targetpos);
		            }
		            else
		            {
		                targetpos = target.position + Vector3.up * highCamheight;
		                transform.LookAt(targetpos);
		            }
		        }
		        else
		        {
		            transform.LookAt(target);
		        }
		    }
        }
    }
	
 /// <summary>
 /// Runs on every physics step while something overlaps the camera's trigger, so each change below
 /// repeats every step until the contact ends.
 /// </summary>
 void OnTriggerStay (Collider other) 
 {
		if(disableCollider == false)
		{
     if (other.isTrigger == false)  
     { 
         // Contacts on layer 18 do not move the camera.
         if(other.gameObject.layer != 18)
         {   
             if(lockedcam == false)
             {
                 if (bowedAim == false)
                 {
                     // On the first contact, saves the current distance and height and restarts
                     // the one-second redampingBool timer that later restores them.
                     if (dampingBool == false)
                     {
                         dampingBool = true;
                         bumpeddistance = currentdistance;
                         bumpedheight = height;
                         CancelInvoke("redampingBool");
                         Invoke("redampingBool", 1.0f);
                         Vector3 dir = (other.transform.position - transform.position);
                         RaycastHit hit;
                         if (Physics.Raycast(transform.position, dir, out hit))
                         {
                         Vector3 targetDir = hit.normal;
                         targetDir = hit.transform.TransformDirection(targetDir);
                         // The hit normal, passed through the hit object's TransformDirection, is
                         // compared with that object's right axis; an exact match with +right
                         // gives -1 and with -right gives +1, otherwise the sign stays as it was.
                         if (targetDir == hit.transform.right)
                         {
                             camColliderRotInt = -1;
                         }
                         if (targetDir == -hit.transform.right)
                         {
                             camColliderRotInt = 1;
                         }
                         }
                     }
			
                     // Order of responses: pull closer by 0.4 per step down to 4 units (raising
                     // height 1 if the blocker is lower than the camera, else lowering it by 0.6
                     // while above 3); then rise while height < 20; then rotate 20 degrees per
                     // step.
                     if (distance > 4)
                     {
                         DistanceDamping = 20;
                         heightDamping = 40;
                         distance = distance - 0.4f;
                         if (other.transform.position.y < transform.position.y)
                         {
                             height = height + 1f;
                             // Keeps the saved height in step with this rise, so redampingBool
                             // does not drop the camera back under the lower obstacle.
                             bumpedheight = height;
                         }
                         else if (height > 3.0f)
                         {
                             height = height - 0.6f;
                         }
                     }
                     else if (height < 20 && BumperHeight)
                     {
                         height = height + 1f;
                     }
                     else if (BumperRot)
                     {
                         targetRotation = targetRotation + 20 * camColliderRotInt;
                     }   
                 }
             }
         }
     }
 }
 }
 void recamColliderRot()
 {
		camColliderRot = true;
 }
 /// <summary>
 /// Clears dampingBool so the next contact saves fresh values, and reschedules itself every second
 /// until one of the cancel branches below stops it.
 /// </summary>
 void redampingBool () 
 {
     dampingBool = false;
     Invoke("redampingBool", 1.0f);
     if (GetComponent<CameraJoystick>().movingCam == false)
     {
         // The saved distance is replaced by the HUD button's zoom-in or zoom-out distance,
         // depending on its zommVar flag.
         if (GameObject.Find("Button"))
         {
             if (GameObject.Find("Button").GetComponent<hudBtns>().zommVar == false)
             {
                 bumpeddistance = GameObject.Find("Button").GetComponent<hudBtns>().zidist;
             }
             else
             {
                 bumpeddistance = GameObject.Find("Button").GetComponent<hudBtns>().zodist;
             }
         }
         // Only the direction of this vector matters: the ray is unbounded, and a ray that hits
         // nothing leaves hit.distance at 0.
         Vector3 backDirection = transform.forward * -10;
         RaycastHit hit;
         Physics.Raycast(transform.position, backDirection, out hit);
         float puller = hit.distance;
         if (puller > 0)
         {
             // If the free space behind is not enough to reach the saved distance, backs up to 1
             // unit short of the obstacle and keeps checking; e.g. currentdistance 6, puller 3,
             // saved 12 gives distance 8.
             if (currentdistance + puller < bumpeddistance)
             {
                 distance = currentdistance + puller - 1;
                 if (manualOveridden == false)
                 {
                     height = bumpedheight;
                     Debug.Log("high");
                 }
                 DistanceDamping = 1;
                 heightDamping = 1;
                 manualOveridden = false;
             }
             else
             {
                 // Enough room, or nothing behind: restores the saved distance (and height unless
                 // manualOveridden), stops the timer and eases back slowly with damping 0.2.
                 distance = bumpeddistance;
                 if (manualOveridden == false)
                 {
                     height = bumpedheight;
                     Debug.Log("high2");
                 }
                 CancelInvoke("redampingBool");
                 DistanceDamping = 0.2f;
                 heightDamping = 0.2f;
                 manualOveridden = false;
             }
         }
         else
         {
             distance = bumpeddistance;
             if (manualOveridden == false)
             {
                 height = bumpedheight;
                 Debug.Log("high3");
             }
             CancelInvoke("redampingBool");
             DistanceDamping = 0.2f;
             heightDamping = 0.2f;
             manualOveridden = false;
         }
     }
 }
 /// <summary>
 /// Runs 0.1 s after the bumper disables itself, turning raycast bumping back on and clearing the
 /// trigger value.
 /// </summary>
 void reBumper()
 {
     camBumper = true;
     heightLocker = 0;
 }
 void unLock()
 {
     GetComponent<CameraJoystick>().lockdown = false;
 }

 void transWall () 
 {
     // Only runs while the target is the object found by name in Start; any other target skips
     // wall fading.
     if(target == dadWalk)
     {
         Vector3 dir = target.position-transform.position;
         RaycastHit hit;
         if(Physics.Raycast(transform.position, dir, out hit))
         {
             // With a clear view of that object, restores the saved shaders on all faded blockers
             // and empties the slots, so the next blocker fills slot 1 again.
             if(hit.collider.gameObject == dadObject)
             {
                 if(hits > 0)
                 {
                     hits = 0;
                     if(hitObject)	
                     {	
                         hitObject.transform.GetComponent<Renderer>().material.shader = hitShade;
                         hitObject = null;
                     }
                     if(hitObject2)	
                     {	
                         hitObject2.transform.GetComponent<Renderer>().material.shader = hitShade2;
                         hitObject2 = null;
                     }
                     if(hitObject3)	
                     {	
                         hitObject3.transform.GetComponent<Renderer>().material.shader = hitShade3;
                         hitObject3 = null;
                     }
                 }
             }
             else
             {
                 // Each call fades at most one new blocker, filling slots in order 1, 2, 3, and
                 // skips objects already in an earlier slot or without a Renderer; once all three
                 // are full, further blockers are ignored.
                 if(hits == 0)
                 {
                     if(hit.transform.GetComponent<Renderer>() != null)
                     {
                         hits = 1;
                         hitObject = hit.collider.gameObject;
                         // Saves the shared original shader before swapping in
                         // Transparent/Diffuse, so the restore above can put it back.
                         hitShade = hit.transform.GetComponent<Renderer>().material.shader;
                         rendy = hit.transform.GetComponent<Renderer>();
                         rendy.material.shader = Shader.Find("Transparent/Diffuse") as Shader;
                         var rendColor = rendy.material.color;
                         InvokeRepeating("fadeVign",0.0f,0.01f);
                         vigAmount = 1.0f;
                     }
                 }
                 else if(hits == 1)
                 {	
                     if(hit.transform.gameObject != hitObject && hit.transform.GetComponent<Renderer>() != null)
                     {	
                         hits = 2;
                         hitObject2 = hit.collider.gameObject;
                         hitShade2 = hit.transform.GetComponent<Renderer>().material.shader;
                         rendy2 = hit.transform.GetComponent<Renderer>();
                         rendy2.material.shader = Shader.Find("Transparent/Diffuse") as Shader;
                         var rendColor = rendy2.material.color;
                         InvokeRepeating("fadeVign2",0.0f,0.01f);
                         vigAmount2 = 1.0f;
                     }
                 }			
                 else if (hits == 2)
                 {	
                     if(hit.transform.gameObject != hitObject && hit.transform.gameObject != hitObject2 && hit.transform.GetComponent<Renderer>() != null)
                     {	
                         hits = 3;
                         hitObject3 = hit.collider.gameObject;
                         hitShade3 = hit.transform.GetComponent<Renderer>().material.shader;
                         rendy3 = hit.transform.GetComponent<Renderer>();
                         rendy3.material.shader = Shader.Find("Transparent/Diffuse") as Shader;
                         var rendColor = rendy3.material.color;
                         InvokeRepeating("fadeVign3",0.0f,0.01f);
                         vigAmount3 = 1.0f;
                     }
                 }
             }
         }
     }
 }
	
 void transWall2 () 
 {
     Vector3 dir = target.position-transform.position;
     float dist = Vector3.Distance(target.position,transform.position);
     foreach (RaycastHit hit in Physics.RaycastAll(transform.position, dir, dist)) 
     {
         if(hit.collider.gameObject == dadObject)
         {
             if(hits > 0)
             {
                 hits = 0;
                 hitObject.transform.GetComponent<Renderer>().material.shader = hitShade;
             }
         }
         else
         {
             if(hits == 0 && hit.transform.GetComponent<Renderer>())
             {
                 hits = 1;
                 hitObject = hit.collider.gameObject;
                 hitShade = hit.transform.GetComponent<Renderer>().material.shader;
                 Renderer rend = hit.transform.GetComponent<Renderer>();
                 rend.material.shader = Shader.Find("Transparent/Diffuse") as Shader;
                 var rendColor = rend.material.color;
                 rendColor.a = 0.5f;
                 rend.material.color = rendColor;
             }
         }
     }
 }
 /// <summary>
 /// Repeated every 0.01 s from transWall: lowers alpha by 0.02 per call from 1.0 and cancels itself
 /// at 0.5 or below, which takes about 25 calls.
 /// </summary>
 void fadeVign()
 {
     vigAmount -= 0.02f;
     var rendColor = rendy.material.color;
     rendColor.a = vigAmount;
     rendy.material.color = rendColor;
     if(vigAmount <= 0.5f)
     {
         CancelInvoke("fadeVign");
     }
 }
 void fadeVign2()
 {
     vigAmount2 -= 0.02f;
     var rendColor = rendy2.material.color;
     rendColor.a = vigAmount2;
     rendy2.material.color = rendColor;
     if(vigAmount2 <= 0.5f)
     {
         CancelInvoke("fadeVign2");
     }
 }
 void fadeVign3()
 {
     vigAmount3 -= 0.02f;
     var rendColor = rendy3.material.color;
     rendColor.a = vigAmount3;
     rendy3.material.color = rendColor;
     if(vigAmount3 <= 0.5f)
     {
         CancelInvoke("fadeVign3");
     }
 }
 /// <summary>
 /// Meant to be run repeatedly: raises highCamheight by 0.01 per call until it reaches
 /// initialCamheight, then cancels its own repeat.
 /// </summary>
 public void fadeCAmHeightUP()
 {
		if (highCamheight < initialCamheight)
	        	highCamheight += 0.01f;
	 	else
	 		CancelInvoke("fadeCAmHeightUP");
 }
 /// <summary>
 /// Lowers highCamheight by 0.01 per call until it reaches 0 or below, then turns highCam off and
 /// cancels its own repeat.
 /// </summary>
 void fadeCAmHeightDown()
 {
		if (highCamheight > 0)
        	highCamheight -= 0.01f;
 		else
	 	{
	 		highCam = false;
	 		CancelInvoke("fadeCAmHeightDown");
 		}
 }
 void unlockcam()
 {
 }
}
