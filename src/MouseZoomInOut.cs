using UnityEngine;

public class MouseZoomInOut : MonoBehaviour {

    public GameObject cameraManager;
    /// <summary>
    /// Left null if cameraManager has no ZoomCamera, and then the first wheel movement throws.
    /// </summary>
    private ZoomCamera zoomCamera;

	// Use this for initialization
	void Start ()
    {
        if (cameraManager.GetComponent<ZoomCamera>())
        {
            zoomCamera = cameraManager.GetComponent<ZoomCamera>();
        }
	}

	// Update is called once per frame
	void Update ()
    {
        // Zero when the wheel is still, so most frames do nothing.
        float scroll = Input.GetAxis("Mouse ScrollWheel");
		WheelCheck (scroll);
	}

	void WheelCheck(float scroll){
		// Scrolling forward zooms in and backward zooms out, and each call is accepted only in the
		// matching stopped state.
		if (scroll > 0.0f) {
			ZoomIn ();
		}
		if (scroll < 0.0f) {
			ZoomOut ();
		}
	}

    private void ZoomOut()
    {
        //Zoom-Out if current state is InnerWorld-Stop
        if (zoomCamera.m_state == ZoomCamera.UpdateState.InnnerWorld_Stop)
        {
            zoomCamera.ZoomSwitchRequest();
        }
    }

    private void ZoomIn()
    {
        //Zoom-In if current state is OuterWorld-Stop
        if (zoomCamera.m_state == ZoomCamera.UpdateState.OuterWorld_Stop)
        {
            zoomCamera.ZoomSwitchRequest();
        }
    }
}
