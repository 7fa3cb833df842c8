/*
 * One second after start, takes the parent's first child as the level object. If that level is
 * unlocked, compares the number in its name with the saved levelProgress. linesOn shows the
 * LineRenderer except on the current level; Gazebo lifts this object to local y 2 except on the
 * current level.
 */
using UnityEngine;

public class levelLineOn : MonoBehaviour {
public GameObject lvl;
public bool gazebo;
	// Use this for initialization
	void Start () {
		if(gazebo){
		Invoke("Gazebo",1);
	}else{
		Invoke("linesOn",1);
	}
	}
	
	void linesOn () {
	lvl=transform.parent.GetChild(0).gameObject;
		if(lvl.GetComponent<gotoLevel>().unlockedLevel==true){
		
		GetComponent<LineRenderer>().enabled =true;
	
		// Falls back to 1 when no progress is saved.
		int number=PlayerPrefs.GetInt("levelProgress", 1);
		string s = lvl.name; 
		// Drops the first three characters, so a name such as lvl5 yields "5", compared with the
		// progress as text.
		s=s.Substring(3,s.Length-3);
		string  dogsName = number.ToString();
	
		if(s== dogsName){
		GetComponent<LineRenderer>().enabled =false;
	
		}
		}
	}
	
	void Gazebo () {
	lvl=transform.parent.GetChild(0).gameObject;
		if(lvl.GetComponent<gotoLevel>().unlockedLevel==true){
		int number=PlayerPrefs.GetInt("levelProgress", 1);
		string s = lvl.name; 
		s=s.Substring(3,s.Length-3);
		string  dogsName = number.ToString();
	
		if(s== dogsName){

		}else{
		transform.localPosition = new Vector3 (transform.localPosition.x, 2, transform.localPosition.z);
		}
		}
	}
}
