/*
 * Destroys this object and moves MainArch 20 units along z over 15 seconds, after a 0.1-second
 * delay, when a trigger entry finds DadWalk3 or BoyWalk3 overlapping it; which collider entered is
 * ignored.
 */
using UnityEngine;

public class TriggerScripts1 : MonoBehaviour {
    GameObject boundy;
    GameObject boundy2;
    GameObject boundy3;

    public TriggerScripts1() {
    }

    // Use this for initialization
    void Start() {
        boundy = GameObject.Find("DadWalk3");
        boundy2 = GameObject.Find("BoyWalk3");
        boundy3 = gameObject;
    }

    // Update is called once per frame
    void Update() {

    }

    void OnTriggerEnter(Collider col) {
        if ((boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds)) || (boundy2.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds)))
        {   

            // Destroy takes effect only after this frame's update, so the tween call below still
            // runs.
            Destroy(gameObject);
            iTween.MoveBy(GameObject.Find("MainArch"), iTween.Hash("x", 0, "y", 0, "z", 20, "easeType", "easeInOutCubic", "loopType", "none", "delay", .1, "time", 15));
        }
    }
}
