/*
 * Holds a normal and a locked crosshair sprite; lockSprite and unlockSprite have empty bodies and
 * change nothing.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class crossHairImages : MonoBehaviour {
	public Sprite crossHair;
	public Sprite crossHairLocked;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void lockSprite(){

			}
	
	public void unlockSprite(){
		
		}
}
