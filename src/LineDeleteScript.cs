/*
 * On a press of buttonDownName, casts a ray from this object's camera; when it hits a Shaft, it
 * unlinks the shaft's two atoms in Storking_ and PairManagerScript and destroys the shaft.
 */
using UnityEngine;

public class LineDeleteScript : MonoBehaviour
{
	public string buttonDownName = "Fire1";

	void Start()
	{
		
	}


	void Update()
	{
		if (Input.GetButtonDown(buttonDownName))
		{
			RaycastHit hit = new RaycastHit();
			Ray ray = camera.ScreenPointToRay(Input.mousePosition);

			if(Physics.Raycast(ray, out hit, 10000f))
			{
				if(hit.collider.gameObject.tag == "Shaft")
				{
					LookAtRotateScript scr = hit.collider.GetComponent<LookAtRotateScript>();
					// Both sides are removed, since each atom keeps its own copy of the link.
					scr.mObj0.GetComponent<Storking_>().DeleteFriend(scr.mObj1);
					scr.mObj1.GetComponent<Storking_>().DeleteFriend(scr.mObj0);
					scr.mObj0.GetComponent<PairManagerScript>().deletePair(scr.mObj1);
					scr.mObj1.GetComponent<PairManagerScript>().deletePair(scr.mObj0);
					Destroy(hit.collider.gameObject);
				}
			}
		}
	}

	void deleteLine()
	{
	}
}
