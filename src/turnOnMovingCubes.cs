/*
 * Switches on up to twenty-five assigned objects when the father or boy walks into this trigger:
 * two groups at once and two more ten seconds later. Each group method checks every slot and skips
 * empty ones, so spare fields can stay unassigned. Nothing is switched off here, so objects stay
 * active after their group runs.
 */
using UnityEngine;

public class turnOnMovingCubes : MonoBehaviour
{

    /// <summary>
    /// go1 to go5 are switched on by firstup, with no delay.
    /// </summary>
    public GameObject go1;
    public GameObject go2;
    public GameObject go3;
    public GameObject go4;
    public GameObject go5;

    /// <summary>
    /// go6 to go10 are switched on by secondup, ten seconds after entry.
    /// </summary>
    public GameObject go6;
    public GameObject go7;
    public GameObject go8;
    public GameObject go9;
    public GameObject go10;

    /// <summary>
    /// go11 to go15 are switched on by fourthup, also ten seconds after entry.
    /// </summary>
    public GameObject go11;
    public GameObject go12;
    public GameObject go13;
    public GameObject go14;
    public GameObject go15;

    /// <summary>
    /// go16 to go25 are switched on by thirdup, together with the first group.
    /// </summary>
    public GameObject go16;
    public GameObject go17;
    public GameObject go18;
    public GameObject go19;
    public GameObject go20;
    public GameObject go21;
    public GameObject go22;
    public GameObject go23;
    public GameObject go24;
    public GameObject go25;

    void OnTriggerEnter(Collider col)
    {

        // Checking the root's name lets colliders on child parts of either character set off the
        // trigger.
        if (col.transform.root.name == "DadWalk3" || col.transform.root.name == "BoyWalk3")
        {

            Invoke("firstup", 0);
            // Pending invokes are not cancelled, so a second entry within ten seconds schedules
            // the delayed groups twice.
            Invoke("secondup", 10);

            Invoke("thirdup", 0);
            Invoke("fourthup", 10);

        }

    }

    void firstup()
    {
        if (go1)
        {
            go1.SetActive(true);
        }
        if (go2)
        {
            go2.SetActive(true);
        }

        if (go3)
        {
            go3.SetActive(true);
        }

        if (go4)
        {
            go4.SetActive(true);
        }

        if (go5)
        {
            go5.SetActive(true);
        }
    }

    void secondup()
    {
        if (go6)
        {
            go6.SetActive(true);
        }
        if (go7)
        {
            go7.SetActive(true);
        }

        if (go8)
        {
            go8.SetActive(true);
        }

        if (go9)
        {
            go9.SetActive(true);
        }

        if (go10)
        {
            go10.SetActive(true);
        }
    }

    void fourthup()
    {
        if (go11)
        {
            go11.SetActive(true);
        }
        if (go12)
        {
            go12.SetActive(true);
        }

        if (go13)
        {
            go13.SetActive(true);
        }

        if (go14)
        {
            go14.SetActive(true);
        }

        if (go15)
        {
            go15.SetActive(true);
        }
    }

    void thirdup()
    {
        if (go16)
        {
            go16.SetActive(true);
        }
        if (go17)
        {
            go17.SetActive(true);
        }

        if (go18)
        {
            go18.SetActive(true);
        }

        if (go19)
        {
            go19.SetActive(true);
        }

        if (go20)
        {
            go20.SetActive(true);
        }

        if (go21)
        {
            go21.SetActive(true);
        }

        if (go22)
        {
            go22.SetActive(true);
        }

        if (go23)
        {
            go23.SetActive(true);
        }

        if (go24)
        {
            go24.SetActive(true);
        }

        if (go25)
        {
            go25.SetActive(true);
        }
    }
}
