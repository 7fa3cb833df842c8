/*
 * Moves this object in three phases selected by the flags followDad, followBoy and goUp. followDad
 * eases toward a point heightAboveTarget above dadTarget and, on arrival, switches to followBoy
 * and enables the LineRenderer. followBoy moves at constant speed above boyTarget; on arrival it
 * aims 100 units up, disables the line, clears boyPointerOn on the "Button" hudBtns and starts
 * goUp. goUp eases upward until within 5 units, then deactivates the object; cancelFollow enters
 * goUp directly.
 */
using UnityEngine;

public class followTarget : MonoBehaviour
{
	public float moveSpeed = 1f;
	public int rotationSpeed = 1;
	public Transform boyTarget;
	public Transform dadTarget;
	public int maxdistance;
	public int heightAboveTarget = 2;
	public bool followDad = false;
	public bool followBoy = false;
	
	private Vector3 newPosition;
	public bool goUp = false;
	
	void Awake() 
	{
		myTransform = transform;
	}
	
	private Transform myTransform;

	void Start() {
	
	}
	
	void Update()
	{
		
		
		if(followBoy){
			float distance = Vector3.Distance(transform.position, boyTarget.transform.position);
			// Arrival needs a distance of at most heightAboveTarget + 0.2; with the default 2 that
			// is 2.2 units.
			if(distance > heightAboveTarget + 0.2f){
				newPosition = boyTarget.transform.position + boyTarget.transform.up * heightAboveTarget;
				// MoveTowards moves a fixed moveSpeed*10 units per second, unlike the easing Lerp
				// used for the other phases.
				transform.position = Vector3.MoveTowards(transform.position, newPosition, moveSpeed * 10f * Time.deltaTime);
			}else {
				newPosition = boyTarget.transform.position + boyTarget.transform.up * 100f;
           			followBoy = false;
				followDad = false;
				goUp = true;
					
					newPosition = boyTarget.transform.position + boyTarget.transform.up * 100f;
					 GetComponent<LineRenderer>().enabled = false;
				
				
					GameObject.Find("Button").GetComponent<hudBtns>().boyPointerOn = false;
			}
		}
		if(followDad){
			float distance = Vector3.Distance(transform.position, dadTarget.transform.position);
			if(distance > heightAboveTarget + 0.2f){
				newPosition = dadTarget.transform.position + dadTarget.transform.up * heightAboveTarget;
                // Lerp covers a fraction of the remaining gap each frame; at moveSpeed 1 and 60
                // fps that is 8/60, about 13 percent.
                transform.position = Vector3.Lerp(transform.position, newPosition, moveSpeed*8f*Time.deltaTime);
			}else {
				followBoy = true;
				followDad = false;
				goUp = false;
                GetComponent<LineRenderer>().enabled = true;
			}
        }
		
		// This runs in the same frame that followBoy sets goUp, so the climb starts without a
		// frame's delay.
		if(goUp){
			float distance = Vector3.Distance(transform.position, newPosition);
			// Lerp only approaches its goal, so the 5-unit threshold is what ends the climb.
			if(distance > 5){
                transform.position = Vector3.Lerp(transform.position, newPosition, moveSpeed*0.5f*Time.deltaTime);
			}else {

					followBoy = false;
					followDad = false;
					goUp = false;
					// SetActive(false) stops later Update calls, but the remaining lines of this
					// call still run.
					gameObject.SetActive(false);
					
				
               
				GameObject.Find("Button").GetComponent<hudBtns>().boyPointerOn = false;
				GetComponent<LineRenderer>().enabled = false;
			}
		
		}
		
	}
    public void cancelFollow() {
        // The climb target comes from this object's own up vector and position, not from the
        // boy's.
        newPosition = transform.position + transform.up * 100f;
           			followBoy = false;
				followDad = false;
				goUp = true;
					
					 GetComponent<LineRenderer>().enabled = false;
           
	}
}
