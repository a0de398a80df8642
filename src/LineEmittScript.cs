using UnityEngine;

public class LineEmittScript : MonoBehaviour {

	public GameObject mInstance;
	//OBJ
	public int mEnemyNumber = 200;
	//distance
	public float mDistance = 10.0f;
	// Use this for initialization
	void Start () {
		
		// Places objects in a row along world X at mDistance spacing, for example 200 objects at
		// 10 units reach 1990 units.
		for(int i=0; i<mEnemyNumber; i++)
		{
			//position
			Vector3 _pos = new Vector3(transform.position.x + mDistance * i, 
			                           transform.position.y, 
		                           transform.position.z);
			//insert
			GameObject _iniObj = (GameObject)GameObject.Instantiate(mInstance, _pos , mInstance.transform.rotation);
			// Parented here so they move and rotate with this object.
			_iniObj.transform.parent = transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
