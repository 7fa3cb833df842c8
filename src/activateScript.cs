/*
 * On entry by DadWalk3 or BoyWalk3, enables tweenQ on scriptObject1 if tween1 is set. With light2
 * it lights scriptObject2 and destroys itself once fadeLight reaches lightIntensity2; otherwise it
 * destroys itself at once.
 */
using UnityEngine;

public class activateScript : MonoBehaviour {
	public GameObject scriptObject1;
	public bool tween1;
	public GameObject scriptObject2;
	public bool light2;
	private float lightInt;
	public float lightIntensity2=2.5f;
		public float fadeRepeatTime=.05f;
	// Use this for initialization
	void Start () {
	
		}
		void OnTriggerEnter(Collider col){
		if (col.gameObject.name=="DadWalk3"||col.gameObject.name=="BoyWalk3"){
			if (tween1==true){
				scriptObject1.GetComponent<tweenQ>().enabled=true;
			}
			if (light2==true){
				scriptObject2.GetComponent<Light>().intensity=lightInt;
				scriptObject2.GetComponent<Light>().enabled=true;
				// First step after 1 s, then 0.01 every fadeRepeatTime; 0 to 2.5 takes about 250
				// steps.
				InvokeRepeating("fadeLight",1f,fadeRepeatTime);
			} else {
			Destroy(this.gameObject);
			}

		}
		}
		void fadeLight(){
		if (lightIntensity2>lightInt){
		lightInt=lightInt+0.01f;
		scriptObject2.GetComponent<Light>().intensity=lightInt;
		} else {
			CancelInvoke("fadeLight");
			Destroy(this.gameObject);
		}

		}
}
