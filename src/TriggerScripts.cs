/*
 * Acts as a one-time pickup zone. The first time DadWalk3 or BoyWalk3 enters, it plays sounds,
 * moves movingObject by the movingx, movingy and movingz offset over 15 s, and hides its own mesh.
 * With setCam, the camera follows movingObject and the entering character's controller is
 * deactivated. It stays that way until endAudio (after 15 s when playAudio is set) or returnCam
 * (after ReturnCamDelay seconds) hands the camera back and destroys the zone. isOn stops any later
 * entry from repeating this.
 */
using UnityEngine;

public class TriggerScripts : MonoBehaviour {
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	public GameObject movingObject;
	public bool setCam = true;
	private Transform camTarget;
	public float movingx;
	public float movingy;
	public float movingz =20;
	public bool islocal = false;
	
	public bool playAudio;
	public float delayAudio;
	public AudioClip PUAudio;
	
	public int ReturnCamDelay = 6;

	bool isOn;
	public bool playAudioOnMovingObj = true;
	void Start () {
		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = gameObject;
	}
	
	void OnTriggerEnter(Collider col){
		
		if(col.gameObject.name == "DadWalk3" || col.gameObject.name == "BoyWalk3"){
			if(!isOn){
				
				if(playAudio){
					
					if(playAudioOnMovingObj){
						movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
					}else{
						
						GetComponent<AudioSource>().PlayDelayed(delayAudio);
						
					}
					
					
				}
				
				
				// Plays PUAudio on this object's AudioSource on every activation, whether or not
				// playAudio is set.
				GetComponent<AudioSource>().PlayOneShot(PUAudio , 1.0f);
				
				
				iTween.MoveBy(movingObject, iTween.Hash("x",movingx,"y",movingy, "z", movingz,"easeType","easeInOutCubic", "loopType", "none", "delay", .1f, "time", 15 ,"islocal", islocal, "oncomplete", ""));
				isOn = true;
				
				if(setCam){
					float distance = GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;
					// Only pulls the camera back; e.g. 6 becomes 20, while 12 is left as it is.
					if(distance < 10){
						
						GameObject.Find("MainCam").GetComponent<smoothfollow>().distance = 20;
					}
					
					
					GameObject.Find("MainCam").GetComponent<smoothfollow>().target = movingObject.transform;
					GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = movingObject.transform;
					// Remembered so the camera and control can later be handed back to this
					// character.
					camTarget = col.gameObject.transform;
					gameObject.GetComponent<MeshRenderer>().enabled = false;
					
					if(playAudio){
						// The 15 s matches the 15 s move, so the hand-back comes as the move ends.
						Invoke ("endAudio", 15f);
						camTarget.GetComponent<ThidPersonExampleController>().deactivated = true;
						
					}else{
						Invoke ("returnCam", ReturnCamDelay);
						camTarget.GetComponent<ThidPersonExampleController>().deactivated = true;
					}
				}else{
					gameObject.GetComponent<MeshRenderer>().enabled = false;
					if(playAudio){
						Invoke ("endAudio", 15f);
						
					}else{
						// Without camera or audio there is nothing left to do, so the zone is
						// removed once the pickup sound has finished.
						Destroy(gameObject, PUAudio != null ? PUAudio.length : 0f);
					}
				}
				
				
			}
		}
	}
	private void returnCam(){
		camTarget.GetComponent<ThidPersonExampleController>().deactivated = false;
		// Destroy takes effect at the end of the frame, so the camera lines below still run.
		Destroy(this.gameObject);
		GameObject.Find("MainCam").GetComponent<smoothfollow>().target = camTarget;
		GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = camTarget;
	}
	void endAudio(){
		
		if(playAudioOnMovingObj){
			movingObject.GetComponent<fadeAudio>().enabled = true;
		}else{
			
			GetComponent<AudioSource>().Stop();
			
		}
		
		// camTarget is set only on the setCam path, so it is checked before use.
		if(camTarget != null && camTarget.GetComponent<ThidPersonExampleController>()){
			camTarget.GetComponent<ThidPersonExampleController>().deactivated = false;
			
		}
		Destroy(this.gameObject);
		if(setCam){
			GameObject.Find("MainCam").GetComponent<smoothfollow>().target = camTarget;
			GameObject.Find("MainCam").GetComponent<FxPro>().DOFParams.Target = camTarget;

		}
		
	}
	
}
