/*
 * Moves an arrow forward every frame and, on a trigger contact, picks a reaction from the struck
 * object's tag. It can mark prey, pin itself into tripods, turrets, carryable or other objects,
 * catch fire from a bonfire, or pass its flame to a predator. Update reads the moving flag, which
 * OnTriggerEnter clears to freeze the arrow. triggerON gates every reaction, so clearing it ends
 * all later hits. The object named "Arrow", cached at Start, skips the prey and tripod branches.
 * startdestroy removes the arrow ten seconds later.
 */
using UnityEngine;

public class bowMove : MonoBehaviour {
	public Vector3 arrow;
	public bool triggerON;
	public bool fireArrow;
	public GameObject sparks;
	public GameObject targetObj;
	private GameObject animalMarker;
	private GameObject dadArrow;
	public bool farTarget;
	
	private bool moving=true;  
	void Start () {
	    // Local direction of travel; with the 10 multiplier in Update the arrow covers 20 units
	    // per second along its own z axis.
	    arrow = new Vector3(0f,0f,2f);
		dadArrow=GameObject.Find("Arrow");
		}
	
	public void startdestroy(){
		// Invoke finds the method by name, so renaming destroythisArrow breaks the ten-second
		// cleanup without any error.
		Invoke("destroythisArrow",10);
	}
	
	void Update () {	
	if(moving){
	    // Translate moves in local space; at 60 fps each step is (0,0,2)*(1/60)*10, about 0.33
	    // units.
	    gameObject.transform.Translate(arrow *Time.deltaTime * 10f);
		
		}
	} 

void OnTriggerEnter (Collider col)
{
	if(triggerON){

	
	if(col.gameObject.CompareTag("prey")&&gameObject!=dadArrow){
		// A marker is made only when the prey has none yet, so repeat hits on the same animal keep
		// its first marker.
		if(!col.GetComponent<CarryButtonShow>().animalMarker){
			// Clones the marker template held by hudBtns on the object named Button, three units
			// above the prey, using the template's rotation.
			Transform deermarker=Instantiate (GameObject.Find("Button").GetComponent<hudBtns>().markerDad.transform, col.gameObject.transform.position+Vector3.up+Vector3.up+Vector3.up, GameObject.Find("Button").GetComponent<hudBtns>().markerDad.transform.rotation);
			deermarker.name="deermarker";
			deermarker.gameObject.SetActive(true);
			deermarker.gameObject.AddComponent<DestroyIntime>();
			deermarker.gameObject.GetComponent<DestroyIntime>().destryTime=60;
			deermarker.gameObject.GetComponent<DestroyIntime>().destroyandInst();
			deermarker.localScale=new Vector3(1,2,1);
		
			// A marker still held by the animal's fawnMove is destroyed, so the animal does not
			// show two markers.
			if(col.GetComponent<fawnMove>()&&col.GetComponent<fawnMove>().animalMarker){
			Destroy (col.GetComponent<fawnMove>().animalMarker.gameObject);}
		
			col.GetComponent<CarryButtonShow>().animalMarker=deermarker.gameObject;
			// The marker takes the material of this arrow's Arrows child.
			deermarker.GetComponent<MeshRenderer>().material=transform.Find("Arrows").GetComponent<MeshRenderer>().material;
			animalMarker=deermarker.gameObject;		
			// Sinks the marker 15 units over 60 seconds, the same span given to DestroyIntime
			// above.
			iTween.MoveAdd(animalMarker, iTween.Hash("y", -15, "time",60, "easeType", "easeincubic", "loopType", "none"));}
	
	// Every prey hit stops the arrow and removes its box collider, even when a marker already
	// existed.
	moving=false;
	Destroy (GetComponent<BoxCollider>());
	sparks.SetActive(true);
	}else if(col.gameObject.CompareTag("tripod")&&gameObject!=dadArrow){
		if(col.gameObject.transform.GetComponent<tripodMove>()){
		col.gameObject.transform.GetComponent<tripodMove>().tripodhit();
		}
		// Trigger colliders on a tripod only receive tripodhit; the arrow keeps flying.
		if(col.isTrigger){
		
		}else{
			moving=false;
	Destroy (GetComponent<BoxCollider>());
			
		// An empty holder under the struck root carries the arrow so it moves with that root;
		// SetParent with true keeps the arrow's world pose.
		GameObject myGO = new GameObject();
		myGO.transform.parent = col.gameObject.transform.root;                //set the parent of arrow
		gameObject.transform.SetParent(myGO.transform, true);
		gameObject.transform.parent=myGO.transform;
		}
		}//end of tripod tag
	
	
	
	else if(!col.gameObject.transform.root.CompareTag("Player") && !col.gameObject.CompareTag("Player")&& !col.gameObject.transform.root.CompareTag("pethorse") && !col.gameObject.CompareTag("pethorse")){
		// Reached only when neither the collider nor its root is tagged Player or pethorse; those
		// contacts leave the arrow flying.
		if(col.gameObject.CompareTag("dog")){	
		GameObject.Find ("dogAudio").GetComponent<AudioSource>().Play();
		}
		else if(col.gameObject.CompareTag("predator")){
		sparks.SetActive(true);
			// A burning arrow hands its fireBAll child, made in the bonfire branch, over to the
			// predator.
			if(fireArrow){
		GameObject child2 = transform.Find("fireBAll").transform.gameObject;
		child2.transform.SetParent(col.gameObject.transform);
			}
		}else if(col.gameObject.CompareTag("turret")){
		if(!col.isTrigger){
		// The turret's parent sinks 2 units when lockWork stays false: after turrentAttack is
		// removed, or after a turretRotate whose lockedTween was false. With neither component it
		// stays in place.
		bool lockWork=false;
		if(col.gameObject.transform.GetComponentInParent<turrentAttack>()){
		Destroy (col.gameObject.transform.GetComponentInParent<turrentAttack>());
		}else if(col.gameObject.transform.GetComponentInParent<turretRotate>()){
		lockWork=col.gameObject.transform.GetComponentInParent<turretRotate>().lockedTween;
		Destroy (col.gameObject.transform.GetComponentInParent<turretRotate>());
		}else{
		lockWork=true;
		}
		col.gameObject.transform.GetChild(0).gameObject.SetActive(true);
		if(!lockWork){
		iTween.MoveAdd(col.gameObject.transform.parent.gameObject, iTween.Hash("y", -2, "time",1, "easeType", "easeinoutcubic", "loopType", "none"));
		}
		
		
		// A tripod root loses its movement script and animation and becomes a physics body with a
		// small push and spin.
		if(col.gameObject.transform.root.GetComponent<tripodMove>()){
		Destroy (col.gameObject.transform.root.GetComponent<tripodMove>());
		col.gameObject.transform.root.GetComponent<Animation>().Stop();
		col.gameObject.transform.root.GetComponent<Rigidbody>().isKinematic=false;
		col.gameObject.transform.root.GetComponent<Rigidbody>().AddForce(new Vector3 (3, 4,1));
		col.gameObject.transform.root.GetComponent<Rigidbody>().AddTorque(new Vector3 (3, 4,1));}
		
		if(col.gameObject.transform.root.GetComponent<UnityEngine.AI.NavMeshAgent>()){
		Destroy (col.gameObject.transform.root.GetComponent<UnityEngine.AI.NavMeshAgent>());}
		
		
		
		gameObject.transform.SetParent(col.gameObject.transform, true);
		gameObject.transform.parent=col.gameObject.transform;
		// Each axis is 1/(root scale)/8; under a root of scale 2 the local scale becomes 1/16.
		transform.localScale=new Vector3 (1/col.transform.root.lossyScale.x/8, 1/col.transform.root.lossyScale.y/8, 1/col.transform.root.lossyScale.z/8);
		moving=false;
		triggerON=false;
		}
		}else if(col.gameObject.CompareTag("bonfire")){
		Transform fireBall;
		// Clones the bonfire's Fire1 child at the arrow and names it fireBAll, the name the
		// predator branch looks up.
		fireBall=Instantiate (col.gameObject.transform.Find("Fire1").transform, transform.position, transform.rotation) as Transform;
		fireBall.name="fireBAll";
				
		fireBall.transform.SetParent(transform);
		fireArrow=true;
		}else if(col.gameObject.CompareTag("carryable")){
		// Pushes the object with a force of 350 along the arrow's world flight direction.
		col.gameObject.transform.GetComponent<Rigidbody>().AddForce(transform.TransformDirection(arrow.normalized)* 350);
		col.gameObject.transform.GetComponent<Rigidbody>().AddTorque(new Vector3 (3, 4,1));
		
		if(sparks){
		sparks.SetActive(true);}
		
		GameObject myGO = new GameObject();
		myGO.transform.parent = col.gameObject.transform.root;              //set the parent of arrow
		gameObject.transform.SetParent(myGO.transform, true);
		gameObject.transform.parent=myGO.transform;
		transform.localScale=new Vector3 (1/col.transform.root.lossyScale.x/8, 1/col.transform.root.lossyScale.y/8, 1/col.transform.root.lossyScale.z/8);
		moving=false;
		triggerON=false;
		}else{
		// Distance from DadWalk3; when a targetObj is set and farTarget is on, other objects hit
		// within 4 units are passed over.
		float wellDistance=Vector3.Distance(GameObject.Find("DadWalk3").transform.position,transform.position);
		    // Trigger colliders and objects with ignorePlayers do not stop the arrow.
		    if(col.isTrigger){
		
		}else if(col.GetComponent<ignorePlayers>()){
		
		}else if(targetObj&&col.gameObject!=targetObj &&wellDistance <4 && farTarget){
			
		}else if(col.gameObject.isStatic){
		// Static geometry stops the arrow where it is, without reparenting it.
		moving=false;
		triggerON=false;
		if(sparks){
		sparks.SetActive(true);}
		}else{
		   
		if(sparks){
		sparks.SetActive(true);}
		GameObject myGO = new GameObject();
		myGO.transform.parent = col.gameObject.transform.root;                //set the parent of arrow
		gameObject.transform.SetParent(myGO.transform, true);
		gameObject.transform.parent=myGO.transform;
		transform.localScale=new Vector3 (1/col.transform.root.lossyScale.x/8, 1/col.transform.root.lossyScale.y/8, 1/col.transform.root.lossyScale.z/8);
		moving=false;
		triggerON=false;
		}
		}
		
	
		}//end of root Player
		}//end of triggerON
	}
	
	private void destroythisArrow(){
	// Removes the arrow object along with anything still parented under it.
	Destroy(gameObject);
	}
		
	}
