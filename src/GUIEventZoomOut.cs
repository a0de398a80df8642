using UnityEngine;

public class GUIEventZoomOut : MonoBehaviour {
	
	public GameObject CameraManager;
	private ZoomCamera zoomCamera;
	
	void Start ()
	{
		if (CameraManager.GetComponent<ZoomCamera>())
		{
			zoomCamera = CameraManager.GetComponent<ZoomCamera>();
		}
	}
	
	void Update ()
	{
		//when it was touching a GUITexture
		if (guiTexture.HitTest(Input.mousePosition))
		{
			//GUI Event is executed
			StartEvent();
		}
	}
	
	void StartEvent()
	{
		//Zoom-Out if lift up your hand after touching the button
		if(Input.GetMouseButtonUp(0) )
		{
			RequestZoomOut();
		}
	}
	
	//Request to Zoom-Out
	void RequestZoomOut()
	{
		// The enum spells it InnnerWorld; a request is accepted only in the stopped inner view.
		if (zoomCamera.m_state == ZoomCamera.UpdateState.InnnerWorld_Stop)
		{
			zoomCamera.ZoomSwitchRequest();
		}
	}
}
