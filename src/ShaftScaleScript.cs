using UnityEngine;

//Particle ray change script for length distribution of the atom
public class ShaftScaleScript : MonoBehaviour {

	public GameObject mObj0;
	public GameObject mObj1;
	//direction one
	LookAtRotateScript mScr;

	// Use this for initialization
	void Start () {
	
		mScr = GetComponent<LookAtRotateScript> ();
	}
	
	// Update is called once per frame
	void Update () {
	
		// Does nothing until both ends are assigned.
		if (mObj0 != null && mObj1 != null) 
		{
			//object search direction one
			if(mScr.mObj0Flag)
			{
			transform.position = mObj0.transform.position;
			float len = Vector3.Distance(mObj0.transform.position,mObj1.transform.position);
			// Starts at mObj0 with a negative Z scale, so the shaft reaches back toward mObj1
			// after LookAtRotateScript points it the other way.
			transform.localScale = new Vector3(1,1,-len);
			}

			//object search direction two
			if(!mScr.mObj0Flag)
			{
				transform.position =mObj1.transform.position;
				float len = Vector3.Distance(mObj0.transform.position,mObj1.transform.position);
				// Starts at mObj1 with a positive length toward mObj0; either way the shaft has
				// the exact length between the two atoms.
				transform.localScale = new Vector3(1,1,len);
			}
		}
	}
}
