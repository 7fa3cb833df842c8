/*
 * Holds six public AudioClip fields set in the inspector; its Start method does nothing.
 */
using UnityEngine;

public class soundManager : MonoBehaviour {
    public AudioClip temporalJump;
    public AudioClip sfxbtn1;
    public AudioClip sfxbtn2;
    public AudioClip sfxbtn3;
    public AudioClip sfxMarkerAndMenu;
    public AudioClip turretArrow;

	// Use this for initialization
	void Start () {
	}
}
