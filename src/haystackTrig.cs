/*
 * checkforprey makes nearby prey that carry fawnMove, other than this object, start following
 * DadWalk3. Each must be within 15 units and neither distrustful nor already following. It then
 * switches to its second animation, runs, stops eating and restarts NewHeadingRoutine.
 */
using UnityEngine;

public class haystackTrig : MonoBehaviour {
	private GameObject[] prey;
	private GameObject dadVar;
	// Use this for initialization
	void Start () {
	dadVar=GameObject.Find("DadWalk3");
	}
	
	public void checkforprey(){
		prey = GameObject.FindGameObjectsWithTag("prey");
 for(int i =0; i < prey.Length; i++){
	if(prey[i].GetComponent<fawnMove>()&&prey[i]!=gameObject){
		float dist = Vector3.Distance(prey[i].transform.position, dadVar.transform.position);
	        if(dist<15 && !prey[i].GetComponent<fawnMove>().dontTrustDad&&!prey[i].GetComponent<fawnMove>().followDAd){
				prey[i].GetComponent<fawnMove>().followDAd=true;
	prey[i].GetComponent<fawnMove>().GetComponent<Animation>().CrossFade(prey[i].GetComponent<fawnMove>().animationName2,1);
	prey[i].GetComponent<fawnMove>().run=1;
  prey[i].GetComponent<fawnMove>().eating=false;
  prey[i].GetComponent<fawnMove>().CancelInvoke("NewHeadingRoutine");
  // Cancelling first leaves a single repeating NewHeadingRoutine, starting after 0.5 seconds and
  // then every 5.
  prey[i].GetComponent<fawnMove>().InvokeRepeating("NewHeadingRoutine",.5f,5f);
			}}}
	}
}
