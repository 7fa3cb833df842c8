/*
 * Turns toward DadWalk3 or BoyWalk3 while one of them is inside the trigger. Otherwise it drifts
 * toward a random orientation chosen every three seconds. OnTriggerEnter stores the entering root
 * as target and sets dadin; OnTriggerExit clears dadin. Both kinds of turn use Slerp with a factor
 * of velo times deltaTime each frame.
 */
using UnityEngine;

public class lookataTarget : MonoBehaviour {
	private bool dadin=false;
	public GameObject target;
private float headingy;
private float headingx;
private Vector3 targetPosition;
public float velo=5;
private float startingy;
private float startingRoty;
public bool lockedTween;

	// Use this for initialization
	void Start () {
	InvokeRepeating("newheading", 0, 3);
	startingy=transform.position.y;
	startingRoty=transform.localEulerAngles.y;
	
	}
	
	
	void Update () {
	if(dadin==true){
		
	
			// Measures the angle between the two positions as vectors from the world origin, not
			// the facing. It is above 0 unless they are parallel, so the turn nearly always runs.
			float angle = Vector3.Angle(target.transform.position, transform.position);
			if(angle>0){
				
				Vector3 direction = ((target.transform.position - transform.position)).normalized;
				Quaternion lookRotation = Quaternion.LookRotation(direction);
				Quaternion b = Quaternion.Euler(new Vector3( lookRotation.eulerAngles.x,lookRotation.eulerAngles.y, lookRotation.eulerAngles.z));
				transform.rotation = Quaternion.Slerp(transform.rotation, b, Time.deltaTime * velo);
			
			}
		}else{
		 
		 // The random values are used as Euler angles in degrees; z repeats the y value.
		 Quaternion lookRotation = Quaternion.Euler(targetPosition);
		
        transform.rotation = Quaternion.Slerp(transform.rotation, lookRotation, Time.deltaTime * velo);
		}
	
	}


	void OnTriggerEnter (Collider col) {
	// While dadin is true, a second walker entering does not change the target.
	if((col.transform.root.name=="DadWalk3"&&dadin==false )||(col.transform.root.name=="BoyWalk3"&&dadin==false)){
	if(target==null||target.transform.root!=col.transform.root){target=col.transform.root.gameObject;}
	dadin=true;
		}
	}
	
	
	
		
	void OnTriggerExit (Collider col) {
	if(col.transform.root.name=="DadWalk3"||col.transform.root.name=="BoyWalk3"){
	// Either walker leaving clears dadin, even if the other walker is still inside.
	dadin=false;}
	}
	
	void newheading(){
	
	int rangex1 =0;
  	int rangex2 =360;
    // Integer Random.Range excludes the maximum, so headings run from 0 to 359.
    headingx = Random.Range(rangex1, rangex2);
	
	 int rangey1 =0;
  	int rangey2 =360;
    headingy = Random.Range (rangey1, rangey2);
	
	
		targetPosition = new Vector3(headingx, headingy, headingy);
	}
}
