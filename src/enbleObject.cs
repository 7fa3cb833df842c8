/*
 * Shows a canvas when the configured character enters this trigger, but only if DadWalk3 and
 * BoyWalk3 each hold at least their required diamond counts and one of them overlaps this object's
 * collider. The component then disables itself.
 */
using UnityEngine;

public class enbleObject : MonoBehaviour
{

	private GameObject boundy;
	private GameObject boundy2;
	private GameObject boundy3;

	public Canvas enableCanvas;
	public GameObject dadOrBoyObject;

	public int dadDiamonds;
	public int boyDiamonds;

	// Use this for initialization
	void Start()
	{


		boundy = GameObject.Find("DadWalk3");
		boundy2 = GameObject.Find("BoyWalk3");
		boundy3 = this.gameObject;
	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnTriggerEnter(Collider col)
	{



		if (col.gameObject.name == dadOrBoyObject.name)
		{


			int dadDiamondCount = boundy.GetComponent<ignorecollison>().diamondCount;
			int boyDiamondCount = boundy2.GetComponent<ignorecollison>().diamondCount;

			if (boyDiamondCount >= boyDiamonds && dadDiamondCount >= dadDiamonds)
			{


				// The overlap of either character is enough, so the one that did not trigger the
				// entry can still satisfy this check.
				if (boundy.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds) || boundy2.GetComponent<Collider>().bounds.Intersects(boundy3.GetComponent<Collider>().bounds))
				{

					this.gameObject.GetComponent<enbleObject>().enabled = false;
					enableCanvas.GetComponent<Canvas>().enabled = true;

				}
			}
		}


	}
}
