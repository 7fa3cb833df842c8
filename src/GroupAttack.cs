using System.Collections.Generic;
using ProBuilder2.Common;
using UnityEngine;

using ProBuilder2.MeshOperations;

/// <summary>
/// Drives a pack attack on the player: one to three pack members are flagged as attackers, the pick
/// repeats every 5 seconds, and the attack ends after a time, by distance, or as members die.
/// </summary>
public class GroupAttack : MonoBehaviour {
    public GameObject pred1; //public placeholder for the usable  predators objects. Will be added to a list later so that they can be appended.
    public GameObject pred2;
    public GameObject pred3;
    public GameObject pred4;
    public GameObject pred5; //These 5 are the only use of these objects.. In order to make the script apply to any predator
    public GameObject TriggerObj; //the group trigger, flagged once the group attack has ended
    public AudioSource Roar;
    public List<GameObject> preds = new List<GameObject>(); //List<GameObject> will add only not null gameObjects.
    GameObject[] predss;
    public bool attacking; //flag to see if already attacking
    public bool starAttacking; //boolean given by a separate class for special instances where group attack should be triggere
    public bool aggressive; //a bool which affects how the second and third attackers are chosen
    public bool cagedStop; //this bool lets the triggered group to stop completely after 60 seconds FALSE or to stop only when all animals from the group are dead TRUE
    public bool timedgroupcage; //in case the player runs away, from 30 seconds on the attack ends once the player
    //is more than 60 units away from the group

    // Use this for initialization
    void Start () {
        // Only assigned slots are added, so list indices follow slot order with gaps closed up.
        // For example, if pred2 is empty, then pred3 sits at index 1.
        if (pred1 != null)
        {
            preds.Add(pred1);
        }
        if (pred2 != null)
        {
            preds.Add(pred2);
        }
        if (pred3 != null)
        {
            preds.Add(pred3);
        }
        if (pred4 != null)
        {
            preds.Add(pred4);
        }
        if (pred5 != null)
        {
            preds.Add(pred5);
        }

    }
	
	// Update is called once per frame
	void Update () {
		if (starAttacking == true)
        {
            // starAttacking is cleared right after, so one request starts exactly one attack,
            // however long the flag stayed set in the inspector.
            Invoke("groupAttack", 0f);
            starAttacking = false;
        }
	}



    public void groupAttack()
    {

        if (cagedStop == false)
        {
            // The fixed 60 second end is only scheduled when cagedStop is false. Otherwise the
            // attack ends through the death handling.
            Invoke("stopAttack", 60f);

        }

        if (timedgroupcage == true)
        {
            // The first distance check runs 30 seconds in and then every 5 seconds until it
            // cancels itself.
            InvokeRepeating("stopAttacktimed", 30f, 5f);

        }
        // The first re-pick runs at once and then every 5 seconds, overriding the picks made
        // below.
        InvokeRepeating("groupAttackNew2", 0f, 5f);
        attacking = true;

        foreach (GameObject predators in preds)
        {
            predators.GetComponent<predatorMove>().groupAttack = true;
            // Clears the dead flag left by an earlier stop, so members that were reset can join
            // again.
            predators.GetComponent<predatorMove>().dead = false;

        }


        int listCount = preds.Count;
        for (int i = 0; i < listCount; i++)
        {
            preds[i].GetComponent<predatorMove>().groupAttackThisObj = false;
            // The pack number is the current list index. It is rewritten on every pick because the
            // list can shrink.
            preds[i].GetComponent<predatorMove>().grouppacknumber = i;
        }

        /// here preds list can already be reduced as animals have died.
        int listCountChanged = listCount -1;
        // The int overload of Random.Range excludes its upper bound, so with 5 members this gives
        // 0 to 3, and the last member is never the primary attacker.
        int randomPred = UnityEngine.Random.Range(0, listCountChanged);  //to chose 'primary attacker'
        preds[randomPred].GetComponent<predatorMove>().groupAttackThisObj = true; // a random member in preds list will be the primary attacker

        if (aggressive)
        {
            // Because randomPred is always below listCountChanged, this branch always runs, and
            // the wrap-around to index 0 is not reached.
            if (randomPred < listCountChanged)
            {
                preds[randomPred + 1].GetComponent<predatorMove>().groupAttackThisObj = true; //as this was preds list this will be second attacker
                preds[randomPred + 1].GetComponent<AudioSource>().PlayDelayed(0f);

            }
            else if (randomPred == listCountChanged && listCountChanged > 0)
            {
                preds[0].GetComponent<predatorMove>().groupAttackThisObj = true;
                preds[0].GetComponent<AudioSource>().PlayDelayed(0f);
            }

            // This is integer division before the conversion to float. With 5 members, 5/2 gives
            // 2, so only a primary at index 0 or 1 gets a third attacker.
            float listHalf = listCount / 2;
            if (randomPred < listHalf)
            {
                // A primary at index 0 with 5 members flags 0, 1 and 2. A primary at 3 flags only
                // 3 and 4.
                if (randomPred < (listCountChanged-1))
                {
                    preds[randomPred + 2].GetComponent<predatorMove>().groupAttackThisObj = true; //will be the third attacker

                    preds[randomPred + 2].GetComponent<AudioSource>().PlayDelayed(0f);
                    
                }
                else if (randomPred == listCountChanged && listCountChanged > 1) //if lenth 4 and random pred is 3 do the for 1
                {
                    preds[1].GetComponent<predatorMove>().groupAttackThisObj = true; //will be the third attacker
                    preds[1].GetComponent<AudioSource>().PlayDelayed(0f);
                }
            }
            //choose one or two random preds from actual group
        }
        else
        {
            // In non-aggressive mode a second attacker is added only in the lower half. With 5
            // members that is indices 0 and 1.
            float listHalf = listCount / 2;
            if (randomPred < listHalf)
            {
                preds[randomPred + 1].GetComponent<predatorMove>().groupAttackThisObj = true; //as this was preds list this will be second attacker
                preds[randomPred + 1].GetComponent<AudioSource>().PlayDelayed(0f);
                
            }

            // With 5 members, 5/3 gives 1, so only a primary at index 0 gets a third attacker.
            // Primaries at 2 or 3 attack alone.
            float listThird = listCount / 3;
            if (randomPred < listThird)
            {
                preds[randomPred + 2].GetComponent<predatorMove>().groupAttackThisObj = true; //will be the third attacker
                preds[randomPred + 2].GetComponent<AudioSource>().PlayDelayed(0f);
                
            }
        }

    }

    public void groupAttackNew(int dead)
    {

       
        int listCount = preds.Count;
        for (int i = 0; i < listCount; i++)
        {
            preds[i].GetComponent<predatorMove>().groupAttackThisObj = false;
            preds[i].GetComponent<predatorMove>().grouppacknumber = i;
        }

        // Builds the slot indices 0 to 4 without the dead one. It always holds four or five
        // entries, whatever the list size is.
        var trueArray = new List<int>();
        if (dead != 0)
        {
            trueArray.Add(0);
        }
        if (dead != 1)
        {
            trueArray.Add(1);
        }
        if (dead != 2)
        {
            trueArray.Add(2);
        }
        if (dead != 3)
        {
            trueArray.Add(3);
        }
        if (dead != 4)
        {
            trueArray.Add(4);
        }
        /// here preds list can already be reduced as animals have died.
        int listCountChanged = listCount - 1;

        int randomIndex = UnityEngine.Random.Range(0, listCountChanged);

        // randomIndex can be as large as listCount - 2, so it stays inside trueArray, which has at
        // least four entries.
        int randomPred = trueArray[randomIndex]; //to chose 'primary attacker'

        // No attacker is set unless there are at least 3 members. With fewer, every flag stays
        // cleared from the loop above.
        if (listCountChanged > 1)
        {
            preds[randomPred].GetComponent<predatorMove>().groupAttackThisObj = true; // a random member in preds list will be the primary attacker

            if (aggressive)
            {
                if (randomPred < listCountChanged)
                {
                    preds[randomPred + 1].GetComponent<predatorMove>().groupAttackThisObj = true; //as this was preds list this will be second attacker

                }
                else if (randomPred == listCountChanged && listCountChanged > 0)
                {
                    preds[0].GetComponent<predatorMove>().groupAttackThisObj = true;
                }

                float listHalf = listCount / 2;
                if (randomPred < listHalf)
                {
                    if (randomPred < (listCountChanged - 1))
                    {
                        preds[randomPred + 2].GetComponent<predatorMove>().groupAttackThisObj = true; //will be the third attacker

                    }
                    else if (randomPred == listCountChanged && listCountChanged > 1) //if lenth 4 and random pred is 3 do the for 1
                    {
                        preds[1].GetComponent<predatorMove>().groupAttackThisObj = true; //will be the third attacker
                    }
                }
                //choose one or two random preds from actual group
            }
            else
            {
                float listHalf = listCount / 2;
                if (randomPred < listHalf)
                {
                    preds[randomPred + 1].GetComponent<predatorMove>().groupAttackThisObj = true; //as this was preds list this will be second attacker

                }

                float listThird = listCount / 3;
                if (randomPred < listThird)
                {
                    preds[randomPred + 2].GetComponent<predatorMove>().groupAttackThisObj = true; //will be the third attacker

                }
            }
        }
    }


    public void groupAttackNew2()
    {


        int listCount = preds.Count;
        for (int i = 0; i < listCount; i++)
        {
            preds[i].GetComponent<predatorMove>().groupAttackThisObj = false;
            preds[i].GetComponent<predatorMove>().grouppacknumber = i;
        }

        // With a single member left, that member attacks alone. With none, the repeating pick
        // stops itself.
        if (listCount > 1)
        {
            /// here preds list can already be reduced as animals have died.
            int listCountChanged = listCount - 1;

            // As in groupAttack, the upper bound is excluded, so with 2 members this is always 0.
            int randomPred = UnityEngine.Random.Range(0, listCountChanged);  //to chose 'primary attacker'

            preds[randomPred].GetComponent<predatorMove>().groupAttackThisObj = true; // a random member in preds list will be the primary attacker

            if (aggressive)
            {
                if (randomPred < listCountChanged)
                {
                    preds[randomPred + 1].GetComponent<predatorMove>().groupAttackThisObj = true; //as this was preds list this will be second attacker

                }
                else if (randomPred == listCountChanged && listCountChanged > 0)
                {
                    preds[0].GetComponent<predatorMove>().groupAttackThisObj = true;
                }

                float listHalf = listCount / 2;
                if (randomPred < listHalf)
                {
                    if (randomPred < (listCountChanged - 1))
                    {
                        preds[randomPred + 2].GetComponent<predatorMove>().groupAttackThisObj = true; //will be the third attacker

                    }
                    else if (randomPred == listCountChanged && listCountChanged > 1) //if lenth 4 and random pred is 3 do the for 1
                    {
                        preds[1].GetComponent<predatorMove>().groupAttackThisObj = true; //will be the third attacker
                    }
                }
                //choose one or two random preds from actual group
            }
            else
            {
                float listHalf = listCount / 2;
                if (randomPred < listHalf)
                {
                    preds[randomPred + 1].GetComponent<predatorMove>().groupAttackThisObj = true; //as this was preds list this will be second attacker

                }

                float listThird = listCount / 3;
                if (randomPred < listThird)
                {
                    preds[randomPred + 2].GetComponent<predatorMove>().groupAttackThisObj = true; //will be the third attacker

                }
            }
        }

        else if (listCount > 0)
        {
            preds[0].GetComponent<predatorMove>().groupAttackThisObj = true;
        }
        else
        {
            CancelInvoke("groupAttackNew2");
        }
    }



    public void stopAttack()
    {
        CancelInvoke("groupAttackNew2");
        CancelInvoke("stopAttacktimed");
        attacking = false;
        // Turns off pack mode for every member before the per-member reset, so no member keeps
        // acting as part of the pack.
        foreach (GameObject predators in preds)
        {
            predators.GetComponent<predatorMove>().groupAttack = false;
        }
        int listCount = preds.Count;
        for (int i = 0; i < listCount; i++)
        {
            preds[i].GetComponent<predatorMove>().groupAttackThisObj = false;
            preds[i].GetComponent<predatorMove>().roaming = true;
            preds[i].GetComponent<predatorMove>().move = true;
            // Members are set dead and revived by ressurection after 20 seconds. The death and
            // distance paths use 7 seconds instead.
            preds[i].GetComponent<predatorMove>().dead = true;
            preds[i].GetComponent<predatorMove>().Invoke("ressurection", 20f);
            preds[i].GetComponent<predatorMove>().CancelInvoke("NewHeadingRoutine");
            // The heading routine is cancelled first and restarted 0.3 seconds later, so only one
            // instance of it repeats.
            preds[i].GetComponent<predatorMove>().Invoke("startReapeating", 0.3f);



        }
        // Flags the trigger once the attack has ended.
        TriggerObj.GetComponent<groupTrigger>().hasgrouped = true;

    }

    /// <summary>
    /// Ends the attack without flagging the trigger object and without restarting the heading
    /// routine.
    /// </summary>
    public void stopAttackDied()
    {
        CancelInvoke("groupAttackNew2");
        CancelInvoke("stopAttacktimed");
        attacking = false;
        foreach (GameObject predators in preds)
        {
            predators.GetComponent<predatorMove>().groupAttack = false;
        }

        int listCount = preds.Count;

        for (int i = 0; i < listCount; i++)
        {
            preds[i].GetComponent<predatorMove>().groupAttackThisObj = false;
            preds[i].GetComponent<predatorMove>().roaming = true;
            preds[i].GetComponent<predatorMove>().move = true;
            preds[i].GetComponent<predatorMove>().dead = true;
            preds[i].GetComponent<predatorMove>().Invoke("ressurection", 7f);
        }
    }


    public void stopAttacktimed()
    {

        // The player object is looked up by name on every check, so it must exist under exactly
        // that name.
        float dist = Vector3.Distance(GameObject.Find("DadWalk3").transform.position, gameObject.transform.position);
        // The attack ends once the player is more than 60 units from this group object. If not,
        // the check repeats 5 seconds later.
        if (dist > 60)
        {
            CancelInvoke("groupAttackNew2");
            CancelInvoke("stopAttacktimed");
            attacking = false;
            foreach (GameObject predators in preds)
            {
                predators.GetComponent<predatorMove>().groupAttack = false;
            }
            int listCount = preds.Count;
            for (int i = 0; i < listCount; i++)
            {
                preds[i].GetComponent<predatorMove>().groupAttackThisObj = false;
                preds[i].GetComponent<predatorMove>().roaming = true;
                preds[i].GetComponent<predatorMove>().move = true;
                preds[i].GetComponent<predatorMove>().dead = true;
                preds[i].GetComponent<predatorMove>().Invoke("ressurection", 7f);


            }
        }


    }


    public void groupAttackCaged(GameObject dead)
    {
        foreach (GameObject predators in preds)
        {
            // The break is required. Removing from preds while foreach is still enumerating it
            // would throw on the next step.
            if (dead == predators)
            {
                preds.Remove(predators);
                break;
            }

        }













        // Counts the members after the removal, so the pick below uses only the survivors. Once
        // none is left, the caged attack ends.
        int listCount = preds.Count;
        if (listCount == 0)
        {
            stopAttack();
            return;
        }

        /// here preds list can already be reduced as animals have died.
        int listCountChanged = listCount - 1;
        // If fewer than 2 members remain, the range collapses to 0, the last member.
        int randomPred = UnityEngine.Random.Range(0, listCountChanged);  //to chose 'primary attacker'

        preds[randomPred].GetComponent<predatorMove>().groupAttackThisObj = true; // a random member in preds list will be the primary attacker

        if (aggressive)
        {
            if (randomPred < listCountChanged)
            {
                preds[randomPred + 1].GetComponent<predatorMove>().groupAttackThisObj = true;//as this was preds list this will be second attacker

            }
            else if (randomPred == listCountChanged && listCountChanged > 0)
            {
                preds[0].GetComponent<predatorMove>().groupAttackThisObj = true;
            }

            float listHalf = listCount / 2;
            if (randomPred < listHalf)
            {
                if (randomPred < (listCountChanged - 1))
                {
                    preds[randomPred + 2].GetComponent<predatorMove>().groupAttackThisObj = true;//will be the third attacker

                }
                else if (randomPred == listCountChanged && listCountChanged > 1) //if lenth 4 and random pred is 3 do the for 1
                {
                    preds[1].GetComponent<predatorMove>().groupAttackThisObj = true; //will be the third attacker
                }
            }
            //choose one or two random preds from actual group
        }
        else
        {
            float listHalf = listCount / 2;
            if (randomPred < listHalf)
            {
                preds[randomPred + 1].GetComponent<predatorMove>().groupAttackThisObj = true;//as this was preds list this will be second attacker
                
            }

            float listThird = listCount / 3;
            if (randomPred < listThird)
            {
                preds[randomPred + 2].GetComponent<predatorMove>().groupAttackThisObj = true;//will be the third attacker
                
            }
        }
    }
}
