/// <summary>
/// Uses the same tween selection as tweenQintro: rotate first, then move, then scale. When the
/// tween completes, it turns on emission for the HullSmoke emitter and enables tweenQ on ShipHull,
/// and stopsmoke turns the emission off two seconds later.
/// </summary>
public class tweenQoncomp : UnityEngine.MonoBehaviour {
	public string easeType = "linear";
	public string loopType = "pingpong";
	public bool move = true;
	public bool rotate;
	public bool scale;
	public float tweenx;
	public float tweeny;
	public float tweenz;
	public float time;
	public tweenQoncomp() {
	}
	void  Start (){
		if(this.rotate){
			iTween.RotateAdd(base.gameObject,iTween.Hash("x",this.tweenx,"y",this.tweeny,"z",this.tweenz, "time",this.time, "easeType",this.easeType, "loopType",this.loopType,"oncomplete", "smoothfollowStart" ));
		} else {
			if(this.move){
				iTween.MoveAdd(base.gameObject,iTween.Hash("x",this.tweenx,"y",this.tweeny,"z",this.tweenz, "time",this.time, "easeType",this.easeType, "loopType",this.loopType,"oncomplete", "smoothfollowStart" ));
			} else{
				if(this.scale){
					iTween.ScaleAdd(base.gameObject,iTween.Hash("x",this.tweenx,"y",this.tweeny,"z",this.tweenz, "time",this.time, "easeType",this.easeType, "loopType",this.loopType,"oncomplete", "smoothfollowStart" ));
				}
			}
		}
	}
	
	/// <summary>
	/// This method enables no smoothfollow. Its name only has to match the "oncomplete" string
	/// passed to iTween.
	/// </summary>
	void  smoothfollowStart (){
		UnityEngine.GameObject.Find("HullSmoke").GetComponent<UnityEngine.EllipsoidParticleEmitter>().emit = true;
		((UnityEngine.Behaviour) UnityEngine.GameObject.Find("ShipHull").GetComponent<tweenQ>()).enabled = true;
		// Emission therefore lasts about 2 seconds for each completion callback.
		base.Invoke("stopsmoke",2f);
	}
	
	void  stopsmoke (){
		UnityEngine.GameObject.Find("HullSmoke").GetComponent<UnityEngine.EllipsoidParticleEmitter>().emit = false;
	}
}
