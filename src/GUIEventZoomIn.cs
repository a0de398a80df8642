using UnityEngine;

public class GUIEventZoomIn : MonoBehaviour {
	
	public GameObject CameraManager;
	/// <summary>
	/// Left null if CameraManager has no ZoomCamera; a click then throws.
	/// </summary>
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
		//Zoom In if lift your hand after pressing the button
		if(Input.GetMouseButtonUp(0) )
		{
			RequestZoomIn();
		}
	}
	
	//Request to Zoom-In
	void RequestZoomIn()
	{
		// A request is accepted only in the stopped outer view, so clicks during a zoom or in the
		// inner view are ignored.
		if (zoomCamera.m_state == ZoomCamera.UpdateState.OuterWorld_Stop)
		{
			zoomCamera.ZoomSwitchRequest();
		}
	}
}
