/*
 * Stores level in PlayerPrefs when DadWalk3 or BoyWalk3 enters; level 0 also sets firstRun to 0.
 */
using UnityEngine;

public class randomLevel : MonoBehaviour {
	public int level = 1;
	void OnTriggerEnter(Collider col){
		if(col.gameObject.name == "DadWalk3" || col.gameObject.name == "BoyWalk3"){
			PlayerPrefs.SetInt("levelProgress" , level);
			if(level == 0){
				PlayerPrefs.SetInt("firstRun" , 0);
			}
		}
	}
}
