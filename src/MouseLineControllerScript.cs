/*
 * Links two atoms with a shaft through two clicks. The first click on an Atom stores it and moves
 * to STATE_CLICK_ONE. The next click tries to pair it with another atom and then always returns to
 * STATE_NORMAL. On success, each atom records the other in PairManagerScript and Storking_. Rays
 * come from this object's camera.
 */
using UnityEngine;

public class MouseLineControllerScript : MonoBehaviour
{
	public GameObject mSelectObj0;
	public GameObject mSelectObj1;
	public GameObject mShaftObj;
	public GameObject mParticleObj;


	/// <summary>
	/// STATE_NONE has no case in Update, so clicks do nothing in that state.
	/// </summary>
	public enum controllerState
	{
		STATE_NORMAL,
		STATE_CLICK_ONE,
		STATE_NONE,
	};

	private GameObject mObj = null;

	public controllerState mCurrentState = controllerState.STATE_NORMAL;

	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
		switch(mCurrentState)
		{
			case controllerState.STATE_NORMAL:
				if (Input.GetButtonDown("Fire1"))
				{
					RaycastHit hit = new RaycastHit();
					Ray ray = camera.ScreenPointToRay(Input.mousePosition);

					if(Physics.Raycast(ray, out hit, 10000f))
					{
						if(hit.collider.tag == "Atom")
						{
							mSelectObj0 = hit.collider.gameObject;
							mCurrentState = controllerState.STATE_CLICK_ONE;
						}
					}
				}
				break;
			case controllerState.STATE_CLICK_ONE:
				if (Input.GetButtonDown("Fire1"))
				{
					RaycastHit hit = new RaycastHit();
					Ray ray = camera.ScreenPointToRay(Input.mousePosition);

					if(Physics.Raycast(ray, out hit, 10000f))
					{
						// A second click on the same atom, on a non-atom or on nothing still ends
						// the selection below, without a link.
						if(hit.collider.tag == "Atom" && (hit.collider.gameObject != mSelectObj0.gameObject))
						{
							mSelectObj1 = hit.collider.gameObject;
							PairManagerScript pair0 = mSelectObj0.GetComponent<PairManagerScript>();
							PairManagerScript pair1 = mSelectObj1.GetComponent<PairManagerScript>();
							// Both atoms must be unlinked to each other and below mMaxCountPair;
							// with the default limit of 4, an atom that already has four links
							// refuses a fifth.
							if(!pair0.searchPair(mSelectObj1) && !pair1.searchPair(mSelectObj0) && pair0.mCountPair < pair0.mMaxCountPair && pair1.mCountPair < pair1.mMaxCountPair)
							{
								// Spawned at the first atom with the prefab's rotation, then
								// turned to face the second; both scripts on it get the two ends.
								GameObject shaft = (GameObject)Instantiate(mShaftObj, mSelectObj0.transform.position, mShaftObj.transform.rotation);
								shaft.transform.LookAt(mSelectObj1.transform.position);
								shaft.GetComponent<LookAtRotateScript>().mObj0 = mSelectObj0;
								shaft.GetComponent<LookAtRotateScript>().mObj1 = mSelectObj1;
								shaft.GetComponent<ShaftScaleScript>().mObj0 = mSelectObj0;
								shaft.GetComponent<ShaftScaleScript>().mObj1 = mSelectObj1;
								mSelectObj0.GetComponent<PairManagerScript>().setPair(mSelectObj1);
								mSelectObj1.GetComponent<PairManagerScript>().setPair(mSelectObj0);
								mSelectObj0.GetComponent<Storking_>().setTarget(mSelectObj1);
								mSelectObj1.GetComponent<Storking_>().setTarget(mSelectObj0);
							}
						}
					}
					mSelectObj0 = null;
					mSelectObj1 = null;
					mCurrentState = controllerState.STATE_NORMAL;
					Destroy(mObj);
				}
				break;
		}
	}

	GameObject getMouseOnObjPosition()
	{
		RaycastHit hit = new RaycastHit();
		Ray ray = camera.ScreenPointToRay(Input.mousePosition);

		if(Physics.Raycast(ray, out hit, 10000f))
		{
			// The particle is kept in mObj, which the second click destroys.
			mObj = (GameObject)Instantiate(mParticleObj, hit.transform.position, transform.rotation); 
			return hit.collider.gameObject;
		}
		Destroy(mObj);
		return null;
	}

	void createShaft()
	{
		GameObject shaft = (GameObject)Instantiate(mShaftObj, transform.position, transform.rotation);
		shaft.transform.parent = GameObject.Find("MassAtom").transform;
	}
}
