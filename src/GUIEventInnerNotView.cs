using UnityEngine;

public class GUIEventInnerNotView : MonoBehaviour {
	
	public GameObject CameraManager;
	/// <summary>
	/// Left null if CameraManager has no ZoomCamera, and then Update throws on the first frame.
	/// </summary>
	private ZoomCamera zoomCamera;
	
	// Use this for initialization
	void Start ()
	{
		if (CameraManager.GetComponent<ZoomCamera>())
		{
			zoomCamera = CameraManager.GetComponent<ZoomCamera>();
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		//The camera is zooming
		if (zoomCamera.m_state == ZoomCamera.UpdateState.OuterWorld_ZoomIn)
		{
			// The texture is hidden only while the outer view zooms in and shown again once the
			// outer view is stopped; in the inner states it keeps whatever it had.
			guiTexture.enabled = false;
		}
		//The camera is stopped zooming
		if (zoomCamera.m_state == ZoomCamera.UpdateState.OuterWorld_Stop)
		{
			guiTexture.enabled = true;
		}
	}
}
