/*
 * Applies a zone's camera framing and fog when tracked walkers (DadWalk3, BoyWalk3, or petHorse
 * while hudBtns.petHorsing is set) enter its trigger, and restores a saved baseline when they
 * leave. Entry writes the zone's values into each walker's ignorecollison and into hudBtns. It
 * then changes scene fog at once or through the fadeVign/fadeBackVign repeaters, and schedules
 * setcam 0.1 s later to move the smoothfollow camera. Exit cancels a pending setcam, returns fog
 * to the value recorded on first entry, and puts the camera baseline back. Camera changes are
 * skipped while CameraJoystick.movingCam is set unless forceCamFromTopDown is on, and the hudBtns
 * bird's-eye flag limits what both handlers do.
 */
using UnityEngine;

public class CamAreaTrigger : MonoBehaviour {
	public bool switchcamera=false;
	public bool triggercamera=false;
	public bool anglemore=false;
	public bool forceCamFromTopDown=false;
	public float cameraHeight;
	public float cameraDist;
	public float cameraAngle=0f;
	public float InitialcameraAngle;
	public float InitialcameraHeight;
	public float InitialcameraDist;
	public float fogdensity=0f;
	public bool allowFogChange=false;
	public bool fadeFog=false;
	public bool saveFog=false;
	public float aboveHeight=2;
	public bool aboveHeightCam=false;
	/// <summary>
	/// Current fog value stepped by the fade repeaters; it is reset to the scene's fog density on
	/// every qualifying entry.
	/// </summary>
	private float vigAmount;
	/// <summary>
	/// Scene fog (density, or start distance in linear mode), recorded only on the first qualifying
	/// entry while this is still zero; exit restores this value.
	/// </summary>
	private float initaialFog;
	/// <summary>
	/// Value at which the running fade stops.
	/// </summary>
	private float fadeTarget;
	/// <summary>
	/// True once setcam has applied this zone's camera. While true, entry does not recapture the
	/// baseline, so the baseline is not overwritten with this zone's own values; exit clears it.
	/// </summary>
	private bool zoneCamSet;
	public bool foglinear=false;
	/// <summary>
	/// Walker objects (boundy, boundy2), this zone (boundy3) and the HUD button object (boundy4),
	/// all found in Start.
	/// </summary>
	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;
	private GameObject boundy4;

	void  Start (){
		boundy= GameObject.Find("DadWalk3");
		boundy2= GameObject.Find("BoyWalk3");
		boundy3= this.gameObject;
		boundy4= GameObject.Find("Button");
		triggercamera=GameObject.Find("DadWalk3").GetComponent<ignorecollison>().triggercamera;
		// Baseline camera values, captured here and again on each entry while this zone's camera is
		// off, are what the exit handler restores.
		InitialcameraAngle= GameObject.Find("MainCam").transform.localEulerAngles.y;
		InitialcameraHeight=GameObject.Find("MainCam").GetComponent<smoothfollow>().height;
		InitialcameraDist=GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;



				// Linear fog uses start distance instead of density, so every fog read and write
				// below branches on this flag.
				if(RenderSettings.fogMode==FogMode.Linear){
			   foglinear=true;
			}
			else{foglinear=false;}

			// A zero fogdensity means no zone fog was set, so the zone adopts the scene's current
			// fog and entering changes nothing visible.
			if(fogdensity==0){
						if(!foglinear){fogdensity=RenderSettings.fogDensity;vigAmount=RenderSettings.fogDensity;}

						else{fogdensity=RenderSettings.fogStartDistance;vigAmount=RenderSettings.fogStartDistance;}}

				
				
		}
 
		void  OnTriggerEnter (Collider col){
	// Entry counts only when a walker's collider bounds overlap this zone's. The name test then
	// always accepts DadWalk3 and BoyWalk3, but accepts petHorse only while petHorsing, because &&
	// binds tighter than ||.
	if( boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds) || boundy2.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds)){
	if (col.gameObject.name==boundy.name || col.gameObject.name==boundy2.name||col.gameObject.name=="petHorse" && boundy4.GetComponent<hudBtns>().petHorsing){

		vigAmount=RenderSettings.fogDensity;
			if(initaialFog==0){if(!foglinear){initaialFog=RenderSettings.fogDensity;}
			else{initaialFog=RenderSettings.fogStartDistance;}}
		if(allowFogChange){
			if(!foglinear){
				// Clamp before applying: a zone density above 0.1 first sets scene density to
				// 0.03, and a linear start under 20 first sets the start to 130. The zone's own
				// value is applied further down unless bird's-eye view skips it.
				if(fogdensity>0.1f){
			   RenderSettings.fogDensity=0.03f;}}
			else{if(fogdensity<20){
			   RenderSettings.fogStartDistance=130;}}}
				
				if(!GameObject.Find("MainCam").GetComponent<CameraJoystick>().movingCam || forceCamFromTopDown){
						if(!zoneCamSet){
						InitialcameraAngle= GameObject.Find("MainCam").transform.localEulerAngles.y;
						InitialcameraHeight=GameObject.Find("MainCam").GetComponent<smoothfollow>().height;
						InitialcameraDist=GameObject.Find("MainCam").GetComponent<smoothfollow>().distance;}
				     
				 // DadWalk3 or the ridden horse hands the zone's framing to the dad's
				 // ignorecollison, and to the boy's as well while he is carried, and may raise the
				 // camera.
				 if (col.gameObject.name=="DadWalk3" || col.gameObject.name=="petHorse" && boundy4.GetComponent<hudBtns>().petHorsing){
					
						if(aboveHeightCam){GameObject.Find("MainCam").GetComponent<smoothfollow>().initialCamheight=aboveHeight;
							GameObject.Find("MainCam").GetComponent<smoothfollow>().CancelInvoke("fadeCAmHeightDown");
							 GameObject.Find("MainCam").GetComponent<smoothfollow>().InvokeRepeating("fadeCAmHeightUP",0,0.01f);
								GameObject.Find("MainCam").GetComponent<smoothfollow>().highCam=true;}
						  GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle=cameraAngle;
						  GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight=cameraHeight;
						  GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist=cameraDist;
						  GameObject.Find("DadWalk3").GetComponent<ignorecollison>().fogDensity=fogdensity;
						  GameObject.Find("Button").GetComponent<hudBtns>().fogdensity=fogdensity;
						  var ifCarrying=GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;
						 if(ifCarrying){GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle=cameraAngle;
						  GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight=cameraHeight;
						 GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist=cameraDist;
						 GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().fogDensity=fogdensity;}}
						 else 
						 if (col.gameObject.name=="BoyWalk3"){
							 GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle=cameraAngle;
						  GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight=cameraHeight;
						 GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist=cameraDist;
						 GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().fogDensity=fogdensity;
						  GameObject.Find("Button").GetComponent<hudBtns>().fogdensity=fogdensity;
						 

						 }
						 }
				  // In bird's-eye view without forceCamFromTopDown, scene fog and the camera are
				  // left alone; only the walker records above change.
				  if(GameObject.Find("Button").GetComponent<hudBtns>().BirdeyeVar && !forceCamFromTopDown){}
					 else{
				  
					 if(allowFogChange){
				  if(!fadeFog){if(!foglinear){RenderSettings.fogDensity=fogdensity;}else{RenderSettings.fogStartDistance=fogdensity;}}
				   else{CancelInvoke("fadeVign");CancelInvoke("fadeBackVign");fadeTarget=fogdensity;
					   // Fade direction comes from comparing the entry fog with the target. For
					   // example, going from 0.05 to 0.02 runs fadeVign for 300 steps of 0.0001.
					   if(vigAmount>fogdensity){
					    InvokeRepeating("fadeVign",0,0.001f);}
					     else{InvokeRepeating("fadeBackVign",0,0.001f);}}}
				   // The 0.1 s delay lets an exit that arrives first cancel this camera move.
				   Invoke("setcam",0.1f);}}}
		 
	} 
	

	void  OnTriggerExit (Collider col){
		// In bird's-eye view without forcing, exit only starts lowering a raised camera for the
		// dad; fog and the camera baseline are not restored in this branch.
		if (GameObject.Find("Button").GetComponent<hudBtns>().BirdeyeVar	 && !forceCamFromTopDown && (col.gameObject.name==boundy.name || col.gameObject.name==boundy2.name||col.gameObject.name=="petHorse" && boundy4.GetComponent<hudBtns>().petHorsing )){
			if(aboveHeightCam && col.gameObject.name=="DadWalk3"){
				if(!GameObject.Find("MainCam").GetComponent<CameraJoystick>().movingCam || forceCamFromTopDown){
				 GameObject.Find("MainCam").GetComponent<smoothfollow>().initialCamheight=aboveHeight;
					GameObject.Find("MainCam").GetComponent<smoothfollow>().CancelInvoke("fadeCAmHeightUP");
					 GameObject.Find("MainCam").GetComponent<smoothfollow>().InvokeRepeating("fadeCAmHeightDown",0,0.01f);}}
		}
		else {	
		if(col.gameObject.name==boundy.name || col.gameObject.name==boundy2.name||col.gameObject.name=="petHorse" && boundy4.GetComponent<hudBtns>().petHorsing){
					// Stops a setcam still pending from a quick entry, so the zone camera is not
					// applied after the walker has left.
					CancelInvoke("setcam");
					// With saveFog set, the zone's fog stays after leaving.
					if(allowFogChange && !saveFog){
				if(!fadeFog){
				  // The instant restore writes initaialFog and then applies the same clamp as on
				  // entry. The faded restore below repeats every 0.01 s instead of entry's 0.001
				  // s.
				  if(!foglinear){RenderSettings.fogDensity=initaialFog;}else{RenderSettings.fogStartDistance=initaialFog;}
					if(!foglinear){
				if(initaialFog>0.1f){
			   RenderSettings.fogDensity=0.03f;}}
			else{if(initaialFog<20){
			   RenderSettings.fogStartDistance=130;}}
					  GameObject.Find("Button").GetComponent<hudBtns>().fogdensity=initaialFog;}
				   else{CancelInvoke("fadeVign");CancelInvoke("fadeBackVign");fadeTarget=initaialFog;
					   if(vigAmount<initaialFog){
					    InvokeRepeating("fadeBackVign",0,0.01f);}
					     else{InvokeRepeating("fadeVign",0,0.01f);}}}
				 		if(!GameObject.Find("MainCam").GetComponent<CameraJoystick>().movingCam || forceCamFromTopDown){
						// Clearing zoneCamSet lets the next entry capture a fresh baseline.
						zoneCamSet=false;
						GameObject.Find("MainCam").GetComponent<smoothfollow>().height=InitialcameraHeight;
						GameObject.Find("MainCam").GetComponent<smoothfollow>().distance=InitialcameraDist;
						GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation=InitialcameraAngle;}
						 }
		}
		 // Runs after either exit branch above, so the walker records get the baseline back: for
		 // the dad (and the boy while carried), or for the boy alone.
		 if (col.gameObject.name=="DadWalk3" ||col.gameObject.name=="petHorse" && boundy4.GetComponent<hudBtns>().petHorsing){
			if(aboveHeightCam){
			 if(!GameObject.Find("MainCam").GetComponent<CameraJoystick>().movingCam || forceCamFromTopDown){
				 GameObject.Find("MainCam").GetComponent<smoothfollow>().initialCamheight=aboveHeight;
					GameObject.Find("MainCam").GetComponent<smoothfollow>().CancelInvoke("fadeCAmHeightUP");
					 GameObject.Find("MainCam").GetComponent<smoothfollow>().InvokeRepeating("fadeCAmHeightDown",0,0.01f);}}
			 if(allowFogChange){
				 if(!foglinear){
				if(initaialFog>0.1f){
			   RenderSettings.fogDensity=0.03f;}}
			else{if(initaialFog<20){
			   RenderSettings.fogStartDistance=130;}}}
			  GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraAngle=InitialcameraAngle;
			  GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraHeight=InitialcameraHeight;
			 GameObject.Find("DadWalk3").GetComponent<ignorecollison>().InitialcameraDist=InitialcameraDist;
			 GameObject.Find("DadWalk3").GetComponent<ignorecollison>().fogDensity=initaialFog;
			  var ifCarrying=GameObject.Find("Button").GetComponent<hudBtns>().carryingBoy;
						 if(ifCarrying){GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle=InitialcameraAngle;
						  GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight=InitialcameraHeight;
						 GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist=InitialcameraDist;
						 GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().fogDensity=initaialFog;}

			}
			else 
		 if(col.gameObject.name=="BoyWalk3"){
		  GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraAngle=InitialcameraAngle;
		  GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraHeight=InitialcameraHeight;
		 GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().InitialcameraDist=InitialcameraDist;
		 GameObject.Find("BoyWalk3").GetComponent<ignorecollison>().fogDensity=initaialFog;}
	 }
	 /// <summary>
	 /// Each call lowers vigAmount by 0.0001 and writes it to RenderSettings.fogDensity; both
	 /// repeaters stop once it reaches fadeTarget.
	 /// </summary>
	 void fadeVign(){
			vigAmount=vigAmount-0.0001f;
				RenderSettings.fogDensity=vigAmount;
				if(vigAmount<=fadeTarget){CancelInvoke("fadeVign");CancelInvoke("fadeBackVign");}
	 }
		 void fadeBackVign(){
			vigAmount=vigAmount+0.0001f;
				RenderSettings.fogDensity=vigAmount;
				// Stops at the target set when the fade started: the zone's fog on entry, the
				// scene's original value on exit.
				if(vigAmount>=fadeTarget){CancelInvoke("fadeBackVign");CancelInvoke("fadeVign");}
	 }
	    /// <summary>
	    /// Applies this zone's framing to smoothfollow after entry's delay, unless the joystick is
	    /// moving the camera at that moment, and then marks zoneCamSet.
	    /// </summary>
	    void setcam(){
						if(!GameObject.Find("MainCam").GetComponent<CameraJoystick>().movingCam || forceCamFromTopDown){
							GameObject.Find("MainCam").GetComponent<smoothfollow>().height=cameraHeight;
			                GameObject.Find("MainCam").GetComponent<smoothfollow>().distance=cameraDist;
			                 GameObject.Find("MainCam").GetComponent<smoothfollow>().targetRotation=cameraAngle;zoneCamSet=true;}
     	 
     }
 
}
