/*
 * When the dad or boy walks into this trigger, each assigned moving object is raised by a random,
 * eased iTween offset. The component removes itself timeto seconds later.
 */
using UnityEngine;

public class movingGround : MonoBehaviour {

	public GameObject moving1;
	public GameObject moving2;
	public GameObject moving3;
	public GameObject moving4;
	public GameObject moving5;

	public int tweenyfrom = 3;
	public int tweenyto = 10;
	public float timefrom = 1.0f;
	public float timeto = 5.0f;


	private string easeType = "easeinoutcubic";
	private string loopType = "none";

	/// <summary>
	/// Only this component is destroyed, so the GameObject and its collider remain but no further
	/// trigger entries are handled.
	/// </summary>
	private void destroyme(){
		UnityEngine.Object.Destroy (gameObject.GetComponent<movingGround> ());
	}
	void OnTriggerEnter(Collider col){
		if (col.gameObject.name == "DadWalk3" || col.gameObject.name == "BoyWalk3") {
			if (moving1) {
				// The int overload of Random.Range excludes its maximum, so with 3 and 10 the rise
				// is a whole number from 3 to 9. The time is a float between 1 and 5 inclusive.
				float yy = Random.Range (tweenyfrom, tweenyto);
				float tt = Random.Range (timefrom, timeto);

				iTween.MoveAdd (moving1, iTween.Hash ("y",yy,"time",tt,"easeType",easeType,"loopType",loopType));
			}
			if (moving2) {
				float yy = Random.Range (tweenyfrom, tweenyto);
				float tt = Random.Range (timefrom, timeto);

				iTween.MoveAdd (moving2, iTween.Hash ("y",yy,"time",tt,"easeType",easeType,"loopType",loopType));
			}
			if (moving3) {
				float yy = Random.Range (tweenyfrom, tweenyto);
				float tt = Random.Range (timefrom, timeto);

				iTween.MoveAdd (moving3, iTween.Hash ("y",yy,"time",tt,"easeType",easeType,"loopType",loopType));
			}
			if (moving4) {
				float yy = Random.Range (tweenyfrom, tweenyto);
				float tt = Random.Range (timefrom, timeto);

				iTween.MoveAdd (moving4, iTween.Hash ("y",yy,"time",tt,"easeType",easeType,"loopType",loopType));
			}
			if (moving5) {
				float yy = Random.Range (tweenyfrom, tweenyto);
				float tt = Random.Range (timefrom, timeto);

				iTween.MoveAdd (moving5, iTween.Hash ("y",yy,"time",tt,"easeType",easeType,"loopType",loopType));
			}

			//destroyme
			Invoke("destroyme" , timeto);
		}
	}
}
