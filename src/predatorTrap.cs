/*
 * A predator entering the trigger is frozen at the trap and parented to the trap's parent. It is
 * removed from GroupAttack's preds, ArenaSetup's count rises and CountComplete runs. An idle trap
 * then sinks 0.15, movingObject slides to its start plus the movingWall offsets, optional audio
 * plays and the cage rises. insideTrig blocks further captures until ForceOffButton's return
 * tweens finish and call TuronOffIsOn. Start records the start positions and the full travel
 * distance used to scale the move time.
 */
using UnityEngine;

public class predatorTrap : MonoBehaviour {
	public GameObject movingObject;
	public GameObject cage;
	/// <summary>
	/// A capture needs the entering object's name to match one of these three objects' names or
	/// triggerName.
	/// </summary>
	public GameObject objectUsedAsTrigger;
	public GameObject objectUsedAsTrigger2;
	public GameObject objectUsedAsTrigger3;
	public string triggerName;
	private float movingy2;
 public int dadDiamonds;
		public int boyDiamonds;
			public Canvas enableCanvas;
			public bool disableGravity;
			private float startingy;
		private float startingWallx;
		private float startingWally;
		private float startingWallz;
		public float movingWallx;
		public float movingWally;
		public float movingWallz;
		private float movingWallx2;
		private float movingWally2;
		private float movingWallz2;
		public bool localmove=true;
		public float intime=15f;
		public float outTime=15f;
		public bool isON;
		/// <summary>
		/// Set to 1 by a capture; every enter is ignored until TuronOffIsOn sets it back to 0.
		/// </summary>
		public float insideTrig;
		public GameObject forceoffObj;
	private bool piggyin;
	public bool charBool;
	/// <summary>
	/// Full start-to-target distance of movingObject, the base for scaling its travel time.
	/// </summary>
	public float dist;
	public float dist2;
	public bool playAudio;
	public bool playAudioOnMovingObj;
	public float delayAudio;
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;


		void Start () {
		boundy=objectUsedAsTrigger2;
		boundy2=objectUsedAsTrigger3;
		boundy3=this.gameObject;
		startingy=this.gameObject.transform.localPosition.y;
		startingWallx=movingObject.transform.localPosition.x;
		startingWally=movingObject.transform.localPosition.y;
		startingWallz=movingObject.transform.localPosition.z;
		movingWallx2=movingWallx+startingWallx;
		movingWally2=movingWally+startingWally;
		movingWallz2=movingWallz+startingWallz;
		dist=Vector3.Distance(new Vector3(movingWallx2,movingWally2,movingWallz2),localmove?movingObject.transform.localPosition:movingObject.transform.position);
		}

	void OnTriggerEnter(Collider col) {

		bool piggyin=GameObject.Find("Button").GetComponent<hudBtns>().piggyback;
		bool charBool=GameObject.Find("Button").GetComponent<hudBtns>().carrying;

		if (insideTrig==1){
			return;
		}else if (col.gameObject.name==objectUsedAsTrigger.name||col.gameObject.name==objectUsedAsTrigger2.name||col.gameObject.name==objectUsedAsTrigger3.name||col.gameObject.name==triggerName) {
			insideTrig=1;
			col.GetComponent<CharacterController>().enabled=false;
			Destroy(col.GetComponent<predatorMove>());
			col.GetComponent<Animation>().CrossFade("Idle");
			col.GetComponent<Rigidbody>().isKinematic=true;
			col.transform.position=this.transform.position;
			col.transform.SetParent(this.gameObject.transform.parent.transform);

		GameObject.Find("groupAttack").GetComponent<GroupAttack>().preds.Remove(col.gameObject);
		GameObject.Find("Arena").GetComponent<ArenaSetup>().currentCount=GameObject.Find("Arena").GetComponent<ArenaSetup>().currentCount+1;
		GameObject.Find("Arena").GetComponent<ArenaSetup>().CountComplete();

			// Only an idle trap moves; isON stays true until ForceOffButton.
			if (isON==false){
			movingy2=startingy-.15f;
			movingWallx2=movingWallx+startingWallx;
			movingWally2=movingWally+startingWally;
			movingWallz2=movingWallz+startingWallz;

			dist2=Vector3.Distance(new Vector3(movingWallx2,movingWally2,movingWallz2),localmove?movingObject.transform.localPosition:movingObject.transform.position);
			// Travel time scales with remaining distance so speed stays fixed: intime 15, dist 10
			// and dist2 5 give 7.5 s.
			float newintime = intime*(dist2/dist);
			if (playAudio==true){
					if(playAudioOnMovingObj==true){
						movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);
						CancelInvoke("endAudio");
						// fadeAudio on movingObject is enabled when the move should end; a newer
						// capture reschedules it.
						Invoke("endAudio",newintime);
					}else{
						AudioSource aud = GetComponent<AudioSource>();
						aud.PlayDelayed(delayAudio);
					}
				}
            iTween.MoveTo (this.gameObject, iTween.Hash ("y",movingy2,"islocal",true,"easeType", "easeInOutCubic", "loopType", "none","delay", .1,"time", 1,"oncomplete","AstarScan"));
			iTween.MoveTo (movingObject, iTween.Hash ("x",movingWallx2,"y",movingWally2,"z",movingWallz2,"islocal",localmove,"easeType", "easeInOutCubic", "loopType", "none","delay", .1,"time", newintime,"oncomplete","AstarScan"));
			isON=true;
			// MoveBy is relative, so each capture lifts the cage another 5 units.
			iTween.MoveBy (cage, iTween.Hash ("x",0,"y",5,"z",0,"islocal",localmove,"easeType", "easeInOutCubic", "loopType", "none","delay", .1,"time", 5));
			// A linked StandonButton that is on is forced off.
			if (forceoffObj!=null && forceoffObj.GetComponent<StandonButton>().isON==true){
				forceoffObj.GetComponent<StandonButton>().ForceOffButton();
			}
			}
		}
		}
	void TuronOffIsOn(){
		isON=false;
		insideTrig=0f;
		}
	/// <summary>
	/// Tweens the trap back to startingy in 1 s and movingObject to its start in outTime; each
	/// completion calls TuronOffIsOn, reopening the trap.
	/// </summary>
	public void ForceOffButton(){
	isON=false;
		movingy2=this.gameObject.transform.localPosition.y-startingy;
		movingWallx2=startingWallx-movingWallx;
		movingWally2=startingWally-movingWally;
		movingWallz2=startingWallz-movingWallz;
		iTween.MoveTo (this.gameObject, iTween.Hash ("y",startingy,"islocal",true,"easeType", "easeInOutCubic", "loopType", "none","delay", .1,"time", 1,"oncomplete","TuronOffIsOn"));
		iTween.MoveTo (movingObject, iTween.Hash ("x",startingWallx,"y",startingWally,"z",startingWallz,"islocal",localmove,"easeType", "easeInOutCubic", "loopType", "none","delay", .1,"time", outTime,"oncomplete","TuronOffIsOn"));
		}
	/// <summary>
	/// Detaches DadWalk3 from any parent and turns its CharacterController back on.
	/// </summary>
	public void parentFunc(){
			GameObject.Find ("DadWalk3").transform.SetParent(null);
			GameObject.Find ("DadWalk3").GetComponent<CharacterController>().enabled=true;
		}
		void endAudio(){
			movingObject.GetComponent<fadeAudio>().enabled=true;
		}
}
