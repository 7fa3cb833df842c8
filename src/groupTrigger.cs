/*
 * Starts the group attack on the object named groupAttack when a collider named DadWalk3 or
 * BoyWalk3 enters, then records this object as its trigger.
 */
using UnityEngine;

public class groupTrigger : MonoBehaviour
{
    /// <summary>
    /// Only read here; while it is false, each matching entry calls groupAttack() again.
    /// </summary>
    public bool hasgrouped;     //检测是否已经聚集


    /////////////////////////////////
    //检测怪物是否已经进入触发器
    /////////////////////////////////
    private void OnTriggerEnter(Collider col)
    {
        if (col.name == "DadWalk3" || col.name == "BoyWalk3")
        {
            if (hasgrouped == false)
            {
                GameObject.Find("groupAttack").GetComponent<GroupAttack>().groupAttack();
                // This is set after the call, so groupAttack() runs before TriggerObj points at
                // this object.
                GameObject.Find("groupAttack").GetComponent<GroupAttack>().TriggerObj = gameObject;
            }
        }
    }
}
