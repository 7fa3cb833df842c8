using UnityEngine;
/// <summary>
/// Moves this object toward endMarker with SmoothDamp, using the elapsed fraction of the journey as
/// the smoothing time.
/// </summary>
public class followObjectSmooth : MonoBehaviour {
    public float speed = 1.0f;
	Vector3 cursppedd;
	
    public Transform startMarker;
    public Transform endMarker;

    // Time when the movement started.
    private float startTime;
    // Total distance between the markers.
    private float journeyLength;
	
	void Start () {
    // Keep a note of the time the movement started.
    startTime = Time.time;
	 // Calculate the journey length.
    journeyLength = Vector3.Distance(transform.position, endMarker.position);
	cursppedd = Vector3.zero;
	}
	
	// Update is called once per frame
	void LateUpdate () {
	 // Distance moved = time * speed.
    float distCovered = (Time.time - startTime) * speed;

    // Fraction of journey completed = current distance divided by total distance.
    float fractionOfJourney = distCovered / journeyLength;
	
		// The smoothing time grows over time, so movement gets slower rather than faster. Nothing
		// moves before any time has elapsed, as a zero smoothing time would snap to the target.
		if (fractionOfJourney > 0) transform.position = Vector3.SmoothDamp(transform.position, endMarker.position, ref cursppedd, fractionOfJourney);
	}
    
}
