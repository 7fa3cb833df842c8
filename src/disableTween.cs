/*
 * When the object named DadWalk3 enters the trigger, halts motion on five assigned objects.
 * isleantween chooses between cancelling their LeanTween tweens and disabling their iTween
 * components. rotateToZero then eases each back to local y rotation 0 over four seconds after a
 * 0.1 second delay. stopAudioObj1 enables fadeAudio on the first object. All five slots are used
 * without null checks, so each must be assigned.
 */
using UnityEngine;

public class disableTween : MonoBehaviour {
public GameObject tweenObj1;
public GameObject tweenObj2;
public GameObject tweenObj3;
public GameObject tweenObj4;
public GameObject tweenObj5;
public bool rotateToZero;
public bool stopAudioObj1;
public bool isleantween;
GameObject boundy;

	// Use this for initialization
void Start () {
    // Only the name is compared on entry, so any object with this name triggers the stop.
    boundy=GameObject.Find("DadWalk3");
}
	void OnTriggerEnter(Collider col) {
	if(col.gameObject.name==boundy.name){
		if(isleantween){
			LeanTween.cancel(tweenObj1);
			LeanTween.cancel(tweenObj2);
			LeanTween.cancel(tweenObj3);
			LeanTween.cancel(tweenObj4);
			LeanTween.cancel(tweenObj5);
		}else{
		
		tweenObj1.GetComponent<iTween>().enabled=false;
		tweenObj2.GetComponent<iTween>().enabled=false;
		tweenObj3.GetComponent<iTween>().enabled=false;
		tweenObj4.GetComponent<iTween>().enabled=false;
		tweenObj5.GetComponent<iTween>().enabled=false;
		}
		if(rotateToZero ){
			iTween.RotateTo(tweenObj1, iTween.Hash("y", 0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 4));
		iTween.RotateTo(tweenObj2, iTween.Hash("y", 0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 4));
		iTween.RotateTo(tweenObj3, iTween.Hash("y", 0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 4));	
		iTween.RotateTo(tweenObj4, iTween.Hash("y", 0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 4));
		iTween.RotateTo(tweenObj5, iTween.Hash("y", 0, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 4));
		}
		
		if(stopAudioObj1){
		tweenObj1.GetComponent<fadeAudio>().enabled=true;
		}
		}
		}
}
