/*
 * passed() judges ten score flags and badscore, none of which this class sets true. If all ten
 * hold and badscore is false, it optionally plays audio, moves movingObject by the moving offsets
 * over time seconds and raises every lightcube to 25 above startingy. Otherwise it tweens them
 * back to startingy.
 */
using UnityEngine;

public class waypointsScore : MonoBehaviour {
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	public GameObject movingObject;
		public Canvas enableCanvas;

	public float movingx;
		public float movingy;
		public float movingz=20f;
		public int time=15;
		public bool score1;
	public bool score2;
	public bool score3;
	public bool score4;
	public bool score5;
	public bool score6;
	public bool score7;
	public bool score8;
	public bool score9;
	public bool score10;
	public bool badscore;
	private GameObject[] gos;
	public float startingy;
	public float movingy2;
	public bool playAudio;
	public bool playAudioOnMovingObj;
	// Use this for initialization
	void Start () {
		boundy=GameObject.Find("DadWalk3");
		boundy2=GameObject.Find("BoyWalk3");
		boundy3=this.gameObject;
		gos  = GameObject.FindGameObjectsWithTag("lightcube");
		// Needs at least one lightcube-tagged object; the first one's local height becomes the
		// baseline for all of them.
		startingy=gos[0].transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update () {
	
		}


	void OnTriggerEnter(Collider col) {
	}
	public void passed(){

		if (badscore==false && score1==true && score2==true&&score3==true && score4==true && score5==true&&score6==true && score7==true && score8==true&&score9==true && score10==true){
			if (playAudio==true){
					if(playAudioOnMovingObj==true){
						movingObject.GetComponent<AudioSource>().PlayDelayed(0f);
						CancelInvoke("endAudio");
						// fadeAudio is enabled once the time-second move ends.
						Invoke("endAudio",time);
					}else{
						AudioSource aud = GetComponent<AudioSource>();
						aud.PlayDelayed(0);
					}
				}
			// MoveBy is relative, so each success moves movingObject further by the same offset.
			iTween.MoveBy(movingObject, iTween.Hash("x", movingx,"y",movingy,"z",movingz,"easeType", "easeInOutCubic", "loopType", "none","delay", .1,"time", time,"islocal",true));
			foreach (GameObject go in gos) {
		 		movingy2=startingy-go.transform.localPosition.y;
                iTween.MoveTo (go, iTween.Hash ("y",startingy+25f,"easeType", "easeInOutCubic", "loopType", "none","delay", .1,"time", 3,"islocal",true));

			}
		} else {
			foreach (GameObject go in gos) {
				movingy2=startingy-go.transform.localPosition.y;
                iTween.MoveTo (go, iTween.Hash ("y",startingy,"easeType", "easeInOutCubic", "loopType", "none","delay", .1,"time", 3,"islocal",true));
				}
		}
		// Flags clear after every call, so a later pass needs all ten set again.
		score1=false;
		score2=false;
		score3=false;
		score4=false;
		score5=false;
		score6=false;
		score7=false;
		score8=false;
		score9=false;
		score10=false;
		badscore=false;
	}

	void endAudio(){
			movingObject.GetComponent<fadeAudio>().enabled=true;
		}
}
