using UnityEngine;

public class RotateScript : MonoBehaviour {

	//rotate script
	private float mAngle;
	public float mSpeed = 1;
	MouseLineControllerScript mScr;

	// Use this for initialization
	void Start () {
		// Requires an object named AtomCamera that carries the controller.
		mScr = GameObject.Find("AtomCamera").GetComponent<MouseLineControllerScript>();
	}
	
	// Update is called once per frame
	void Update () {
		//rotate all the effects in title
		if (mScr.mCurrentState == MouseLineControllerScript.controllerState.STATE_NORMAL)
		{
			// mSpeed is in half turns per second in degrees, for example 1 gives about 3.14
			// degrees a second.
			mAngle = mSpeed * Mathf.PI * Time.deltaTime;
			transform.Rotate(new Vector3(0,mAngle,0));
		}
	}
}
