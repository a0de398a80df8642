using UnityEngine;

public class TitleRotateScript : MonoBehaviour {

	private float mAngle;
	public float mSpeed = 1;

	// Update is called once per frame
	void Update () {
		//rotate lines
		mAngle = mSpeed * Mathf.PI * Time.deltaTime;
		transform.Rotate(new Vector3(0,mAngle,0));
	}
}
