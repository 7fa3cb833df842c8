/*
 * Runs a pressure plate that drives a second object. When a collider whose name matches one of the
 * trigger objects or triggerName enters, the plate sinks 0.15 units in local y and movingObject is
 * tweened to its start plus the configured offset. When the plate empties, both are tweened back.
 * insideTrig counts the occupants, and dadObj is parented to the plate while standing on it. A
 * plate linked through forceoffObj is pushed off when this one turns on. Exits also schedule
 * checkIfOn, which releases the plate after five seconds if no trigger object's bounds still
 * overlap it.
 */
using UnityEngine;


public class StandonButton : MonoBehaviour

{

		/// <summary>
		/// Target of the plate; its local position at Start is the rest point that every return
		/// tween goes back to.
		/// </summary>
		public GameObject movingObject;
		/// <summary>
		/// Matched by name in the trigger callbacks and by collider bounds in checkIfOn; the second
		/// and third fall back to this one in Start when left empty.
		/// </summary>
		public GameObject objectUsedAsTrigger;
		public GameObject objectUsedAsTrigger2;
		public GameObject objectUsedAsTrigger3;
		/// <summary>
		/// Extra accepted collider name; when non-empty, checkIfOn does nothing.
		/// </summary>
		public string triggerName;
		/// <summary>
		/// Plate's pressed local y, always recomputed as startingy - 0.15 before a press tween.
		/// </summary>
		float movingy2;
		public int dadDiamonds;
		public int boyDiamonds;
		public Canvas enableCanvas;
		public bool disableGravity;
		float startingy;
		/// <summary>
		/// Full-travel durations in seconds, scaled down by how much of the path remains.
		/// </summary>
		public float intime = 15;
		public float outTime = 15;
		/// <summary>
		/// Chooses local or world space for both the wall tweens and the distance measurements, so
		/// the two stay in the same frame.
		/// </summary>
		public bool localmove = true;
		public bool parentObj = true;
		float startingWallx;
		float startingWally;
		float startingWallz;
		/// <summary>
		/// Offset from the wall's start position to its "on" position.
		/// </summary>
		public float movingWallx;
		public float movingWally;
		public float movingWallz;
		float movingWallx2;
		float movingWally2;
		float movingWallz2;
		/// <summary>
		/// True while the wall is driven to (or sits at) its on position; guards against restarting
		/// the press tween on every extra entry.
		/// </summary>
		public bool isON;
		/// <summary>
		/// Occupant count: raised per matching entry (the boy object at most once, via boyIn),
		/// lowered on exit, and reset to 0 whenever the plate is released.
		/// </summary>
		public float insideTrig;
		/// <summary>
		/// Another StandonButton; while it is on, entering here only sinks this plate, and turning
		/// this plate on forces that one off.
		/// </summary>
		public GameObject forceoffObj;
		bool  piggyin;
		public bool  charBool;
		public float  dist;
		public float  dist2;
		public bool  playAudio;
		public bool  playAudioOnMovingObj;
		public float  delayAudio;

		/// <summary>
		/// Copied before the fallbacks in Start run, so the first two can stay null; only boundy3
		/// (this object) is read later.
		/// </summary>
		GameObject boundy;
		GameObject boundy2;
		GameObject boundy3;

		// Use this for initialization
		void  Start (){

				boundy = objectUsedAsTrigger2;
				boundy2 = objectUsedAsTrigger3;
				boundy3 = gameObject;

				startingy = gameObject.transform.localPosition.y;
				startingWallx = movingObject.transform.localPosition.x;
				startingWally = movingObject.transform.localPosition.y;
				startingWallz = movingObject.transform.localPosition.z;
				// "On" target as start plus offset, e.g. start (0,2,0) with offset (0,3,0) gives
				// (0,5,0).
				movingWallx2 = movingWallx + startingWallx;
				movingWally2 = movingWally + startingWally;
				movingWallz2 = movingWallz + startingWallz;
				
				// Full travel distance of the wall, the denominator for every later time scaling.
				// It is measured in the frame the wall's tweens use: local when localmove is set.
				dist = Vector3.Distance(new Vector3(movingWallx2,movingWally2,movingWallz2),localmove ? movingObject.transform.localPosition : movingObject.transform.position);
				// World scale saved so parentFunc can put it back after dadObj is unparented from
				// a possibly scaled plate.
				dadscale = (GameObject.Find("DadWalk3")).transform.lossyScale;
				dadObj = (GameObject)(GameObject.Find("DadWalk3"));
				boyObj = (GameObject)(GameObject.Find("BoyWalk3"));

				if ( objectUsedAsTrigger2 == null ){
						objectUsedAsTrigger2 = objectUsedAsTrigger;
				}
				if ( objectUsedAsTrigger3 == null ){
						objectUsedAsTrigger3 = objectUsedAsTrigger;
				}

		}
		
		void  OnTriggerEnter ( Collider col  ){

			// hudBtns on the object named "Button" supplies the piggyback and carrying flags; it
			// is looked up again on each trigger call.
			bool b = (GameObject.Find("Button")).GetComponent<hudBtns>().piggyback;
			bool c = (GameObject.Find("Button")).GetComponent<hudBtns>().carrying;

			// The boy is ignored while piggyback is on and nothing is carried.
			if (b && !c && (col.gameObject == boyObj)){
				return;
			}

				if(col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name || col.gameObject.name == triggerName   ){


						// boyIn keeps the boy from being counted twice; any other match adds one
						// on every entry.
						if (boyIn == false && col.gameObject == boyObj){
								boyIn = true;
								insideTrig += 1;
						}else if (col.gameObject != boyObj){
								insideTrig += 1;
						}
					
						// Linked plate already on: this plate only sinks and flags itself on,
						// leaving the wall alone.
						if ( forceoffObj != null && forceoffObj.GetComponent<StandonButton>().isON == true ){
								isON = true;
								movingy2 = startingy - .15f;
				
								if ( col.gameObject == dadObj){
										// Parenting makes the character ride the plate;
										// CharacterMotor is turned off so it does not fight the
										// parent's motion.
										if( col.GetComponent<reverseBehavior>().playing == false && parentObj == true ){
												col.transform.SetParent(transform);
												col.GetComponent<CharacterMotor>().enabled = false;
												didParent = true;
										}
										if ( (GameObject.Find("Button")).GetComponent<hudBtns>().piggyback ){
												piggyin = true;
										}
										// A carried entry is taken back out of the count.
										if ( (GameObject.Find("Button")).GetComponent<hudBtns>().carrying ){
												insideTrig -= 1;
										}
								}

								// On completion iTween sends the AstarScan message to this object.
								iTween.MoveTo( gameObject , iTween.Hash( "y",  movingy2, "islocal",true , "easeType", "easeInOutCubic", "loopType", "none", "delay",.1, "time",1 ,"oncomplete","AstarScan") );	

						}else{
								if( isON == false){
								// Stopping running tweens lets the new ones start from the
								// current, possibly mid-return, positions.
								iTween.Stop(gameObject);
								iTween.Stop(movingObject);
								}

								if ( col.gameObject == dadObj){
										if( col.GetComponent<reverseBehavior>().playing == false && parentObj == true ){
											col.transform.SetParent(transform);
											col.GetComponent<CharacterMotor>().enabled = false;
											didParent = true;
										}

										if ( (GameObject.Find("Button")).GetComponent<hudBtns>().piggyback ){
												piggyin = true;						
										}
										if ( (GameObject.Find("Button")).GetComponent<hudBtns>().carrying ){
												insideTrig -= 1;
										}
								}


								// Loose objects are pulled onto the plate, one unit above its
								// centre, unless they are the object currently being carried.
								if( col.gameObject != dadObj && col.gameObject != boyObj ){

										if ( (GameObject.Find("Button")).GetComponent<hudBtns>().carryingThisobj == col.gameObject && (GameObject.Find("Button")).GetComponent<hudBtns>().carrying  ){
												
												Debug.Log("fgddg");
										}
										else{
												iTween.MoveTo( col.gameObject , iTween.Hash( "x",transform.position.x,"y", transform.position.y+1,"z", transform.position.z, "easeType", "easeInOutCubic", "loopType", "none", "delay",.1, "time",1f) ); 
												iTween.RotateTo( col.gameObject , iTween.Hash( "x",transform.rotation.x,"y", transform.rotation.y,"z", transform.rotation.z, "easeType", "easeInOutCubic", "loopType", "none", "delay",.1, "time",1f) ); 
										}
								}

								

								if( isON == false){

										movingy2 = startingy - .15f;
										
										movingWallx2 = movingWallx + startingWallx;
										movingWally2 = movingWally + startingWally;
										movingWallz2 = movingWallz + startingWallz;
										// Remaining distance to the on target, used to shorten the
										// travel time when the wall is already part way there.
										dist2 = Vector3.Distance(new Vector3(movingWallx2,movingWally2,movingWallz2),localmove ? movingObject.transform.localPosition : movingObject.transform.position);
										
										// E.g. intime 15, dist 4, wall 1 unit short of the target
										// gives 15 * 1/4 = 3.75 s.
										var time2 = intime * (dist2 / dist);

										if( playAudio == true ){

												if( playAudioOnMovingObj == true){
														movingObject.GetComponent<AudioSource>().Stop();
														movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);							
														
														// Cancelling first stops a fade scheduled by an
														// earlier trip from cutting this sound short.
														CancelInvoke("endAudio");
														Invoke("endAudio",time2);
														
												}

												else{
														var aSource = GetComponent<AudioSource>();
														aSource.Stop();
														aSource.PlayDelayed(delayAudio);							
												}
										}


								
										iTween.Stop(gameObject);
										iTween.Stop(movingObject);
										iTween.MoveTo( gameObject , iTween.Hash( "y",  movingy2, "islocal",true , "easeType", "easeInOutCubic", "loopType", "none", "delay",.1f, "time",1 ) );	
										iTween.MoveTo( movingObject , iTween.Hash( "x",  movingWallx2, "y",movingWally2,"z", movingWallz2, "islocal", localmove , "easeType", "easeInOutCubic", "loopType", "none", "delay",.1f, "time",time2) );	
										isON = true;

										if ( forceoffObj != null ) {
												if( forceoffObj.GetComponent<StandonButton>().isON == true ){
														// Only one of the two linked plates stays on:
														// pressing this one sends the other back.
														forceoffObj.GetComponent<StandonButton>().ForceOffButton();
												}
										}
								}
						}
				}
		}


		void  OnTriggerExit ( Collider col  ){
				if ( col.gameObject == dadObj){

						iTween.Stop(gameObject);
						// Reads as (not playing && parentObj) || didParent, so a dad that was
						// parented is always released.
						if( col.GetComponent<reverseBehavior>().playing == false && parentObj == true ||didParent ){
								didParent = false;
								dadObj.GetComponent<CharacterMotor>().enabled = true;
								// The controller stays off until parentFunc re-enables it 0.1 s
								// later, after unparenting.
								dadObj.GetComponent<CharacterController>().enabled = false;
								Invoke("parentFunc",.1f);
								
						}

						// Dad left while carrying on piggyback: the plate is left as is and
						// re-checked after five seconds.
						if ( (GameObject.Find("Button")).GetComponent<hudBtns>().piggyback && piggyin == true ){
								Invoke("checkIfOn",5);
						}

						else if ( (GameObject.Find("Button")).GetComponent<hudBtns>().piggyback && piggyin != true ){

								insideTrig -= 1;

								if( insideTrig  > 0 ){
										Invoke("checkIfOn",5);
								}else{

										// With the linked plate on, only this plate rises; the
										// wall was never moved by this plate, so it is left alone.
										if ( forceoffObj != null && forceoffObj.GetComponent<StandonButton>().isON == true ){
												insideTrig = 0;
												isON = false;
												movingy2 = startingy - .15f;

												iTween.MoveTo( gameObject , iTween.Hash( "y",  startingy, "islocal",true , "easeType", "easeInOutCubic", "loopType", "none", "delay",.1, "time",1 ,"oncomplete","AstarScan") );	

												insideTrig = 0;
												Invoke("TuronOffIsOn",0);



										}else{
												movingWallx2 = startingWallx - movingWallx;
												movingWally2 = startingWally - movingWally;
												movingWallz2 = startingWallz - movingWallz;

												// Distance still to travel back to the start; a wall
												// sitting at its on target takes the full outTime.
												dist2 = Vector3.Distance(new Vector3(startingWallx,startingWally,startingWallz),localmove ? movingObject.transform.localPosition : movingObject.transform.position);
												var time = outTime * (dist2 / dist);
												if ( col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name || col.gameObject.name == triggerName  ){

														if( playAudio == true ){

																if( playAudioOnMovingObj == true ){
																		movingObject.GetComponent<AudioSource>().Stop();
																		movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);							
																		
																		CancelInvoke("endAudio");
																		Invoke("endAudio",time);
																		
																}
																else{
																		var aSource = GetComponent<AudioSource>();
																		aSource.Stop();
																		aSource.PlayDelayed(delayAudio);							
																}
														}
												}
												iTween.MoveTo( gameObject , iTween.Hash( "y",  startingy, "islocal",true , "easeType", "easeInOutCubic", "loopType", "none", "delay",.1, "time",1 ,"oncomplete","") );	

												iTween.MoveTo( movingObject , iTween.Hash( "x",  startingWallx, "y",startingWally,"z", startingWallz, "islocal", localmove , "easeType", "easeInOutCubic", "loopType", "none", "delay",.1, "time",time,"oncomplete","") );														
												insideTrig = 0;
												Invoke("TuronOffIsOn",0);
										}
								}
						}
						
				}

			// Runs for every exiting collider, dadObj included, after the block above.
			bool b = (GameObject.Find("Button")).GetComponent<hudBtns>().piggyback;
			bool c = (GameObject.Find("Button")).GetComponent<hudBtns>().carrying;

			if(b && !c && (col.gameObject == boyObj)){
				return;
			}


				if(col.gameObject.name == objectUsedAsTrigger.name || col.gameObject.name == objectUsedAsTrigger2.name || col.gameObject.name == objectUsedAsTrigger3.name || col.gameObject.name == triggerName   ){

					insideTrig -= 1;
					// While the boy is counted and piggyback is on without carrying, one more
					// occupant is removed for him.
					if (boyIn && b && !c){
							insideTrig -= 1;
					}
					if (boyIn && col.gameObject==boyObj ){
							boyIn = false;
					}

						iTween.Stop(gameObject);
						// Scheduled on every matching exit, whether or not the plate is released
						// here.
						Invoke("checkIfOn",5);
						// Others still on the plate: nothing is released.
						if( insideTrig  > 0 ){
						}else{

								if ( forceoffObj != null && forceoffObj.GetComponent<StandonButton>().isON == true ){
										insideTrig = 0;
										isON = false;
										movingy2 = startingy - .15f;

										iTween.MoveTo( gameObject , iTween.Hash( "y",  startingy, "islocal",true , "easeType", "easeInOutCubic", "loopType", "none", "delay",.1, "time",1 ,"oncomplete","AstarScan") );	

										insideTrig = 0;
										Invoke("TuronOffIsOn",0);
										


								}else{
									movingy2 = gameObject.transform.localPosition.y - startingy;
									movingWallx2 = startingWallx - movingWallx;
									movingWally2 = startingWally - movingWally;
									movingWallz2 = startingWallz - movingWallz;

										dist2 = Vector3.Distance(new Vector3(startingWallx,startingWally,startingWallz),localmove ? movingObject.transform.localPosition : movingObject.transform.position);

										var time2 = outTime * (dist2 / dist);

										if( playAudio == true ){

												if( playAudioOnMovingObj == true){
														movingObject.GetComponent<AudioSource>().Stop();
														movingObject.GetComponent<AudioSource>().PlayDelayed(delayAudio);		
														
														CancelInvoke("endAudio");
														Invoke("endAudio",time2);
														
												}


												else{
														var aSource = GetComponent<AudioSource>();
														aSource.Stop();
														aSource.PlayDelayed(delayAudio);							
												}
										}


								
										// Plate and wall both return to the positions captured in
										// Start.
										iTween.MoveTo( gameObject , iTween.Hash( "y",  startingy, "islocal",true , "easeType", "easeInOutCubic", "loopType", "none", "delay",.1, "time",1 ,"oncomplete","") );	

										iTween.MoveTo( movingObject , iTween.Hash( "x",  startingWallx, "y",startingWally,"z", startingWallz, "islocal", localmove , "easeType", "easeInOutCubic", "loopType", "none", "delay",.1, "time",time2,"oncomplete","") );														
										insideTrig = 0;
										// Invoke with zero delay runs shortly afterwards, not
										// within this call.
										Invoke("TuronOffIsOn",0);
								}

						}
						


				}		
				// Reached on every exit except the ignored boy case, which returns early.
				piggyin = false;			
		}

/// <summary>
/// Release step shared by immediate Invokes and as the oncomplete of ForceOffButton's tweens.
/// </summary>
void  TuronOffIsOn (  ){
		isON = false;
		insideTrig = 0;
}


/// <summary>
/// Called by a linked plate or checkIfOn; unlike the exit path, the wall returns over the full
/// outTime whatever its current distance.
/// </summary>
public void  ForceOffButton (  ){
		isON = false;
		movingy2 = gameObject.transform.localPosition.y - startingy;
		movingWallx2 = startingWallx - movingWallx;
		movingWally2 = startingWally - movingWally;
		movingWallz2 = startingWallz - movingWallz;
		iTween.MoveTo( gameObject , iTween.Hash( "y", startingy, "islocal",true , "easeType", "easeInOutCubic", "loopType", "none", "delay",.1, "time",1, "oncomplete", "TuronOffIsOn" ) );
		iTween.MoveTo( movingObject , iTween.Hash( "x",  startingWallx, "y",startingWally,"z", startingWallz, "islocal", localmove , "easeType", "easeInOutCubic", "loopType", "none", "delay",.1, "time",outTime ,"oncomplete","TuronOffIsOn") );															
		
}
GameObject dadObj;
GameObject boyObj;
Vector3 dadscale;
bool didParent;
		bool boyIn;

/// <summary>
/// Undoes the parenting from OnTriggerEnter and restores the scale saved in Start.
/// </summary>
public void parentFunc(){
			dadObj.transform.SetParent(null);
			dadObj.GetComponent<CharacterController>().enabled = true;
			dadObj.transform.localScale =  dadscale ;

}


/// <summary>
/// Hands the moving object's sound over to its fadeAudio component at the end of the wall's travel
/// time.
/// </summary>
void endAudio(){
		movingObject.GetComponent<fadeAudio>().enabled = true;
}

void checkIfOn(){
	// Skipped when triggerName names a trigger; an empty one from the Inspector counts as none.
	if(  isON == true && string.IsNullOrEmpty(triggerName)){
		// Axis-aligned bounds are compared, so a trigger object only near the plate can still
		// count as overlapping.
		if ( !boundy3.GetComponent<Collider>().bounds.Intersects(objectUsedAsTrigger.GetComponent<Collider>().bounds) &&!(boundy3.GetComponent<Collider>().bounds.Intersects(objectUsedAsTrigger2.GetComponent<Collider>().bounds)) && !(boundy3.GetComponent<Collider>().bounds.Intersects(objectUsedAsTrigger3.GetComponent<Collider>().bounds))){
				ForceOffButton();
				isON = false;
				insideTrig = 0;
		}
	}

}


}
