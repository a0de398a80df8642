/*
 * When the left mouse button is released over this enabled GUITexture, turns off the ZoomCamera on
 * cameraZoomObj, deactivates each object in SetFalseObj and activates GUIHappyBirthday.
 */
using UnityEngine;

public class GUIEventFaceComplate : MonoBehaviour {

	public GameObject[]	SetFalseObj;
	public GameObject cameraZoomObj;
	public GameObject GUIHappyBirthday;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (this.guiTexture.HitTest( Input.mousePosition )){
			StartEvent();
		}
		
	}
	
	void StartEvent()
	{
		// GetMouseButtonUp is true only on the release frame, so one click triggers this once.
		if (Input.GetMouseButtonUp(0))
		{
			FaceComplate();
		}
	}
	
	void FaceComplate()
	{
		if( this.guiTexture.enabled ){
			ObjLock();
			HappyBirthdayStart();
		}
	}
	
	void ObjLock()
	{
		cameraZoomObj.GetComponent<ZoomCamera>().enabled = false;
		
		if (SetFalseObj.Length <= 0) {
			return;
		}
		
		for (int i = 0; i < SetFalseObj.Length; i++)
		{
			SetFalseObj[i].gameObject.SetActive (false);
		}
	}
	
	
	void HappyBirthdayStart()
	{
		GUIHappyBirthday.SetActive (true);
	}	
}
