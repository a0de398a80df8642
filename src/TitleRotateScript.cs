using UnityEngine;

public class TitleRotateScript : MonoBehaviour {

	private float mRaidus;
	public float mSpeed = 1;

	// Update is called once per frame
	void Update () {
		//rotate lines
		mRaidus = mSpeed * Mathf.PI * Time.deltaTime;
		transform.Rotate(new Vector3(0,mRaidus,0));
	}
}
