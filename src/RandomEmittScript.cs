using UnityEngine;

//Instantiates objects at random positions around this object
public class RandomEmittScript : MonoBehaviour {
	/// <summary>
	/// A float count, so a value such as 2.5 gives three objects because i is compared as 0, 1 and
	/// 2.
	/// </summary>
	public float mEnemyNumber;
	//attach object
	public GameObject mEnemyObj;

	//distance
	public float mDistance = 30.0f;
	public float mRadius = 1.0f;
	// Use this for initialization
	void Start () {
		for (int i=0; i<mEnemyNumber; i++) {
			// A point in a disc of mRadius, put into the XZ plane so every object is at this
			// object's height.
			Vector3 tmp = Random.insideUnitCircle * mRadius;
			Vector3 _pos = new Vector3 (tmp.x, 0, tmp.y);
			GameObject.Instantiate (mEnemyObj, transform.position + _pos, transform.rotation);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
