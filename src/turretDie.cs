/*
 * When a collider rooted at "arrows" enters, removes the parent turrentAttack and sinks the parent
 * one unit.
 */
using UnityEngine;

#pragma warning disable 618
public class turretDie : MonoBehaviour
{
	private void OnTriggerEnter(Collider col)
	{
		if (col.transform.root.name == "arrows")
		{
			Object.Destroy(base.transform.GetComponentInParent<turrentAttack>());
			iTween.MoveAdd(base.gameObject.transform.parent.gameObject, iTween.Hash("y", -1, "time", 1, "easeType", "easeinoutcubic", "loopType", "none"));
		}
	}
}
