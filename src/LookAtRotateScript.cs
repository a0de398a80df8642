using UnityEngine;

public class LookAtRotateScript : MonoBehaviour {

	//the pair of objects
	public GameObject mObj0;
	public GameObject mObj1;
	//Look toward mObj1 if this flag is true
	public bool mObj0Flag;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (mObj0Flag) 
		{
			// Faces the partner of whichever end was passed to searchPair_, so a flag of true
			// means the pair is seen from the mObj0 side.
			transform.LookAt(mObj1.transform.position);
		}
		else 
		{
			transform.LookAt(mObj0.transform.position);
		}
	}

	//set the flag if the given object is mObj0
	public void searchPair_(GameObject obj) 
	{
		bool flag = false;
		// Any object other than mObj0, including null, clears the flag.
		if (obj == mObj0) 
		{
			flag = true;
		}
		mObj0Flag = flag;
	}
}
