// The game's tweenQ: tweens its object with iTween once it is first enabled and active (like tweenQintro, no oncomplete).
public class tweenQ : UnityEngine.MonoBehaviour {
	public string easeType = "linear";
	public string loopType = "pingpong";
	public bool move = true;
	public bool rotate;
	public bool scale;
	public float tweenx;
	public float tweeny;
	public float tweenz;
	public float time;
	public tweenQ() {
	}
	void  Start (){
		if(this.rotate){
			iTween.RotateAdd(base.gameObject,iTween.Hash("x",this.tweenx,"y",this.tweeny,"z",this.tweenz, "time",this.time, "easeType",this.easeType, "loopType",this.loopType));
		} else {
			if(this.move){
				iTween.MoveAdd(base.gameObject,iTween.Hash("x",this.tweenx,"y",this.tweeny,"z",this.tweenz, "time",this.time, "easeType",this.easeType, "loopType",this.loopType));
			} else{
				if(this.scale){
					iTween.ScaleAdd(base.gameObject,iTween.Hash("x",this.tweenx,"y",this.tweeny,"z",this.tweenz, "time",this.time, "easeType",this.easeType, "loopType",this.loopType));
				}
			}
		}
	}
}
