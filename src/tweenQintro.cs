/// <summary>
/// When it starts, it runs one additive iTween on its own object, choosing rotate over move and
/// move over scale. If all three flags are false, nothing runs. The tween's oncomplete calls
/// smoothfollowStart on this object, which enables smoothfollow and sets camfocusMove.introdone.
/// </summary>
public class tweenQintro : UnityEngine.MonoBehaviour {
	public string easeType = "linear";
	public string loopType = "pingpong";
	public float tweenx;
	public float tweeny;
	public float tweenz;
	public float time;
	public bool move = true;
	public bool rotate;
	public bool scale;
	/// <summary>
	/// UpdateQQQ eases toward this angle, starting from currentAngle, which begins at zero rather
	/// than the transform's rotation.
	/// </summary>
	public UnityEngine.Vector3 targetAngle = new UnityEngine.Vector3(167.16f, 0, 0);
	UnityEngine.Vector3 currentAngle;
	public tweenQintro() {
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
	
	public void  UpdateQQQ (){
		// The x axis uses deltaTime/5, so it closes the gap five times more slowly. Example: at
		// deltaTime 0.02, x moves 0.4% of the remaining angle per call while y and z move 2%.
		this.currentAngle = new UnityEngine.Vector3(UnityEngine.Mathf.LerpAngle(this.currentAngle.x, this.targetAngle.x, UnityEngine.Time.deltaTime/5f),UnityEngine.Mathf.LerpAngle(this.currentAngle.y,this.targetAngle.y,UnityEngine.Time.deltaTime),UnityEngine.Mathf.LerpAngle(this.currentAngle.z,this.targetAngle.z,UnityEngine.Time.deltaTime));
		base.transform.eulerAngles = this.currentAngle;
	}
	
	/// <summary>
	/// The method name must match the "oncomplete" string passed to iTween.
	/// </summary>
	void  smoothfollowStart (){
		((UnityEngine.Behaviour) base.GetComponent<smoothfollow>()).enabled = true;
		UnityEngine.GameObject.Find("camfocus").GetComponent<camfocusMove>().introdone = true;
	}
}
