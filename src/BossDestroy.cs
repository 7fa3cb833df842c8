/*
 * Counts bosses as they are reported gone and, once the count reaches bossCount, runs one fixed
 * sequence: it slides movingObject by a local offset with iTween, plays this object's sound,
 * switches off both turrets and unlocks a Steam achievement. A boss is counted either when its
 * object leaves this object's trigger collider (OnTriggerExit) or when other code passes it to
 * bossDefeated. Both paths share the bossesDefeated counter and clear the matching Boss slot. The
 * sequence is written out ten times, once per slot in each path, so any change to it has to be
 * made in every copy.
 */
using UnityEngine;

public class BossDestroy : MonoBehaviour {

	/// <summary>
	/// Up to five boss objects. OnTriggerExit skips a slot that is unassigned or already cleared.
	/// </summary>
	public GameObject Boss1;
	public GameObject Boss2;
	public GameObject Boss3;
	public GameObject Boss4;
	public GameObject Boss5;

	/// <summary>
	/// Both turrets are switched off together at the threshold. Each must carry a turretCannon and
	/// a SphereCollider, otherwise GetComponent returns null and the sequence throws before it
	/// reaches the Steam calls.
	/// </summary>
	public GameObject turretdisable1;
	public GameObject turretdisable2;


	/// <summary>
	/// Running total shared by OnTriggerExit and bossDefeated. It only ever grows and is never
	/// reset here.
	/// </summary>
	public int bossesDefeated;
	/// <summary>
	/// Number of counted defeats that fires the sequence. With the default 2, the first boss leaves
	/// bossesDefeated at 1 and nothing happens, and the second brings it to 2 and fires. Because
	/// the test is &gt;=, every boss counted after that fires the sequence again.
	/// </summary>
	public int bossCount = 2;
	public GameObject movingObject;

	/// <summary>
	/// Offset added to movingObject's local position by the iTween move, one axis per field. With x
	/// and z left at 0 and y at its default 10, the object rises 10 units.
	/// </summary>
	public float movingWallx2;
	public float movingWallz2;
	public float movingWally2 = 10f;

	/// <summary>
	/// Duration in seconds of that move, which starts after a 0.1 second delay. With the default
	/// 10, the move ends 10.1 seconds after the threshold is reached.
	/// </summary>
	public float movingobjectTime = 10f;


	void  Start (){

	}


	/// <summary>
	/// Unity calls this when another collider leaves this object's trigger. The exiting collider's
	/// own GameObject must be the boss object, so a collider on a child of the boss does not match.
	/// </summary>
	void  OnTriggerExit ( Collider col  ){
		// Unity's bool conversion is false for an unassigned or destroyed object, so such slots
		// are skipped before the comparison.
		if(Boss1)
		{		
		if ((col.gameObject) == (Boss1)) {

			bossesDefeated = bossesDefeated +1;
			// Clearing the slot makes the guard above fail on later exits, so one boss is counted
			// once through this path.
			Boss1 = null;

			if(bossesDefeated >= bossCount)
			{

				// Adds the offset to movingObject's local position once, with cubic easing in and
				// out, and names destroyMe as the message iTween sends when the move completes.
				iTween.MoveAdd(movingObject,iTween.Hash("x",movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", movingobjectTime, "oncomplete", "destroyMe"));
				GetComponent<AudioSource>().Play();
				turretdisable1.GetComponent<turretCannon>().enabled = false;
				turretdisable2.GetComponent<turretCannon>().enabled = false;
				turretdisable1.GetComponent<SphereCollider>().enabled = false;
				turretdisable2.GetComponent<SphereCollider>().enabled = false;
				// SetAchievement only changes the locally cached Steam stats, and StoreStats then
				// sends them to Steam, so both calls are needed and in this order.
				Steamworks.SteamUserStats.SetAchievement ("widower2");
				Steamworks.SteamUserStats.StoreStats();
				

			}
		}
		}
		if(Boss2)
		{		
			if ((col.gameObject) == (Boss2)) {
				
				bossesDefeated = bossesDefeated +1;
				Boss2 = null;
				
				if(bossesDefeated >= bossCount)
				{

				iTween.MoveAdd(movingObject,iTween.Hash("x",movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", movingobjectTime, "oncomplete", "destroyMe"));
				GetComponent<AudioSource>().Play();
				turretdisable1.GetComponent<turretCannon>().enabled = false;
				turretdisable2.GetComponent<turretCannon>().enabled = false;
				turretdisable1.GetComponent<SphereCollider>().enabled = false;
				turretdisable2.GetComponent<SphereCollider>().enabled = false;
				Steamworks.SteamUserStats.SetAchievement ("widower2");
				Steamworks.SteamUserStats.StoreStats();
				

					
				}
			}
		}
		if(Boss3)
		{
			if ((col.gameObject) == (Boss3)) {
				
				bossesDefeated = bossesDefeated +1;
				Boss3 = null;
				
				if(bossesDefeated >= bossCount)
				{

				iTween.MoveAdd(movingObject,iTween.Hash("x",movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", movingobjectTime, "oncomplete", "destroyMe"));
				GetComponent<AudioSource>().Play();
				turretdisable1.GetComponent<turretCannon>().enabled = false;
				turretdisable2.GetComponent<turretCannon>().enabled = false;
				turretdisable1.GetComponent<SphereCollider>().enabled = false;
				turretdisable2.GetComponent<SphereCollider>().enabled = false;
				Steamworks.SteamUserStats.SetAchievement ("widower2");
				Steamworks.SteamUserStats.StoreStats();
				

				}
			}
		}
		if(Boss4)
		{
			if ((col.gameObject) == (Boss4)) {
				
				bossesDefeated = bossesDefeated +1;
				Boss4 = null;
				
				if(bossesDefeated >= bossCount)
				{

				iTween.MoveAdd(movingObject,iTween.Hash("x",movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", movingobjectTime, "oncomplete", "destroyMe"));
				GetComponent<AudioSource>().Play();
				turretdisable1.GetComponent<turretCannon>().enabled = false;
				turretdisable2.GetComponent<turretCannon>().enabled = false;
				turretdisable1.GetComponent<SphereCollider>().enabled = false;
				turretdisable2.GetComponent<SphereCollider>().enabled = false;
				Steamworks.SteamUserStats.SetAchievement ("widower2");
				Steamworks.SteamUserStats.StoreStats();
				

				}
			}
		}
		if(Boss5)
		{
			if ((col.gameObject) == (Boss5)) {
				
				bossesDefeated = bossesDefeated +1;
				Boss5 = null;
				
				if(bossesDefeated >= bossCount)
				{

				iTween.MoveAdd(movingObject,iTween.Hash("x",movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", movingobjectTime, "oncomplete", "destroyMe"));
				GetComponent<AudioSource>().Play();
				turretdisable1.GetComponent<turretCannon>().enabled = false;
				turretdisable2.GetComponent<turretCannon>().enabled = false;
				turretdisable1.GetComponent<SphereCollider>().enabled = false;
				turretdisable2.GetComponent<SphereCollider>().enabled = false;
				Steamworks.SteamUserStats.SetAchievement ("widower2");
				Steamworks.SteamUserStats.StoreStats();
				

				}
			}
		}
	}

	/// <summary>
	/// Removes the GameObject this component sits on. It is referenced only by name, as the iTween
	/// completion message.
	/// </summary>
	void destroyMe(){
		Destroy(gameObject);
	}

	/// <summary>
	/// Counts a boss reported by other code, sharing the counter and the slots with OnTriggerExit.
	/// The passed object is compared against all five slots, and each match is cleared, counted and
	/// followed by the same threshold check and sequence.
	/// </summary>
	public void bossDefeated(GameObject boss){

		if (boss == (Boss1)) {
			// Here the slot is cleared before counting, the reverse of OnTriggerExit. The order
			// does not change the result, since neither value is read in between.
			Boss1= null;
			bossesDefeated = bossesDefeated +1;

			if(bossesDefeated >= bossCount)
			{ 
				iTween.MoveAdd(movingObject,iTween.Hash("x",movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", movingobjectTime, "oncomplete", "destroyMe"));
				GetComponent<AudioSource>().Play();
				turretdisable1.GetComponent<turretCannon>().enabled = false;
				turretdisable2.GetComponent<turretCannon>().enabled = false;
				turretdisable1.GetComponent<SphereCollider>().enabled = false;
				turretdisable2.GetComponent<SphereCollider>().enabled = false;
				Steamworks.SteamUserStats.SetAchievement ("widower2");
				Steamworks.SteamUserStats.StoreStats();
				

			}
		}
		if (boss == (Boss2)) {
			Boss2= null;
			bossesDefeated = bossesDefeated +1;
			
			if(bossesDefeated >= bossCount)
			{ 
				iTween.MoveAdd(movingObject,iTween.Hash("x",movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", movingobjectTime, "oncomplete", "destroyMe"));
				GetComponent<AudioSource>().Play();
				turretdisable1.GetComponent<turretCannon>().enabled = false;
				turretdisable2.GetComponent<turretCannon>().enabled = false;
				turretdisable1.GetComponent<SphereCollider>().enabled = false;
				turretdisable2.GetComponent<SphereCollider>().enabled = false;
				Steamworks.SteamUserStats.SetAchievement ("widower2");
				Steamworks.SteamUserStats.StoreStats();
				
			}
		}
		if (boss == (Boss3)) {
			Boss3= null;
			bossesDefeated = bossesDefeated +1;
			
			if(bossesDefeated >= bossCount)
			{ 
				iTween.MoveAdd(movingObject,iTween.Hash("x",movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", movingobjectTime, "oncomplete", "destroyMe"));
				GetComponent<AudioSource>().Play();
				turretdisable1.GetComponent<turretCannon>().enabled = false;
				turretdisable2.GetComponent<turretCannon>().enabled = false;
				turretdisable1.GetComponent<SphereCollider>().enabled = false;
				turretdisable2.GetComponent<SphereCollider>().enabled = false;
				Steamworks.SteamUserStats.SetAchievement ("widower2");
				Steamworks.SteamUserStats.StoreStats();
				
			}
		}
		if (boss == (Boss4)) {
			Boss4= null;
			bossesDefeated = bossesDefeated +1;
			
			if(bossesDefeated >= bossCount)
			{ 
				iTween.MoveAdd(movingObject,iTween.Hash("x",movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", movingobjectTime, "oncomplete", "destroyMe"));
				GetComponent<AudioSource>().Play();
				turretdisable1.GetComponent<turretCannon>().enabled = false;
				turretdisable2.GetComponent<turretCannon>().enabled = false;
				turretdisable1.GetComponent<SphereCollider>().enabled = false;
				turretdisable2.GetComponent<SphereCollider>().enabled = false;
				Steamworks.SteamUserStats.SetAchievement ("widower2");
				Steamworks.SteamUserStats.StoreStats();
				
			}
		}
		if (boss == (Boss5)) {
			Boss5= null;
			bossesDefeated = bossesDefeated +1;
			
			if(bossesDefeated >= bossCount)
			{ 
				iTween.MoveAdd(movingObject,iTween.Hash("x",movingWallx2, "y", movingWally2, "z", movingWallz2, "islocal", true, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", movingobjectTime, "oncomplete", "destroyMe"));
				GetComponent<AudioSource>().Play();
				turretdisable1.GetComponent<turretCannon>().enabled = false;
				turretdisable2.GetComponent<turretCannon>().enabled = false;
				turretdisable1.GetComponent<SphereCollider>().enabled = false;
				turretdisable2.GetComponent<SphereCollider>().enabled = false;
				Steamworks.SteamUserStats.SetAchievement ("widower2");
				Steamworks.SteamUserStats.StoreStats();
				
			}
		}
	}



}
