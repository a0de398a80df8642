/*
 * Runs a two-stage camera zoom between an outer and an inner camera as a six-state machine driven
 * from Update. A call to ZoomSwitchRequest is acted on only in a Stop state. Zooming in moves the
 * outer camera from its starting spot to its zoom-in reference, then switches to the inner camera
 * and moves it from its zoom-out reference to its starting spot; zooming out runs the same path
 * backwards. Each leg uses constant acceleration from rest, computed by CalcAcceleration and
 * applied by UpdatePosition to whichever camera OnSwitchCamera made current.
 */
using UnityEngine;

public class ZoomCamera : MonoBehaviour {

    public enum UpdateState
    {
        InnnerWorld_ZoomIn,
        InnnerWorld_ZoomOut,
        InnnerWorld_Stop,
        OuterWorld_ZoomIn,
        OuterWorld_ZoomOut,
        OuterWorld_Stop
    }
    /// <summary>
    /// Both cameras and both reference objects must be assigned; the references only mark positions
    /// and are hidden in Start.
    /// </summary>
    public GameObject m_OuterCamera,m_InnerCamera;
    public GameObject m_OuterCameraZoomInReference;
    public GameObject m_InnerCameraZoomOutReference;
    private GameObject m_currentCamera;

    /// <summary>
    /// Seconds left in the current zoom leg, counted down in Update and set to one of the four leg
    /// durations at each state change.
    /// </summary>
    public float m_time = 0.0f;
    public float m_ZoomInTime_Innner = 0.5f;
    public float m_ZoomInTime_Outer = 0.5f;
    public float m_ZoomOutTime_Inner = 0.5f;
    public float m_ZoomOutTime_Outer = 0.5f;
    private float m_speed = 0.0f;

    /// <summary>
    /// Set by ZoomSwitchRequest and cleared only when a Stop state acts on it, so a request made
    /// mid-zoom waits and fires once the next Stop state is reached.
    /// </summary>
    private bool m_switchRequest = false;

    public UpdateState m_state = UpdateState.OuterWorld_Stop;

    public Vector3 m_vellocity;
    public Vector3 m_tempInitVellocity;
    public Vector3 m_acc;
    
    private Vector3 m_innerCameraPos_ZoomIn;
    private Vector3 m_outerCameraPos_ZoomOut;

    private Vector3 m_innerCameraPos_ZoomOut;
    private Vector3 m_outerCameraPos_ZoomIn;     

    // Use this for initialization
    void Start ()
    {
        // End points are taken from the scene layout at startup; if any of the four objects is
        // missing, nothing here runs and no current camera is chosen.
        if (m_InnerCamera != null
            && m_OuterCamera != null
            && m_InnerCameraZoomOutReference != null
            && m_OuterCameraZoomInReference != null)
        {
            m_innerCameraPos_ZoomOut = m_InnerCameraZoomOutReference.transform.position;
            m_innerCameraPos_ZoomIn = m_InnerCamera.transform.position;

            m_outerCameraPos_ZoomOut = m_OuterCamera.transform.position;
            m_outerCameraPos_ZoomIn = m_OuterCameraZoomInReference.transform.position;

            m_InnerCameraZoomOutReference.SetActive(false);
            m_OuterCameraZoomInReference.SetActive(false);

            m_tempInitVellocity = Vector3.zero;
            m_vellocity = m_tempInitVellocity;
            m_state = UpdateState.OuterWorld_Stop;

            // Starts on the outer camera at its resting spot, which also asks the Voice object to
            // play.
            OnSwitchCamera(false, false);
        }        
	}
	
	// Update is called once per frame
	void Update ()
    {
        //処理判定用時間の減算
        if(m_time > 0.0f)
        {
            m_time -= Time.deltaTime;
        }

        //現在のステート毎に処理を切り替え
        switch (m_state)
        {
            case UpdateState.OuterWorld_Stop: //外ビュー停止時の処理
                {
                    if (m_switchRequest)
                    {
                        Debug.Log("UpdateState.OuterWorld_Stop");
                        m_state = UpdateState.OuterWorld_ZoomIn;
                        m_switchRequest = false;
                        // Velocity is zeroed because the acceleration formula assumes each leg
                        // starts from rest.
                        m_tempInitVellocity = Vector3.zero;
                        m_vellocity = m_tempInitVellocity;
                        m_time = m_ZoomInTime_Outer;
                    }
                }
                break;
            case UpdateState.OuterWorld_ZoomIn: //外ビュー遷移時の処理
                {
                    if (m_time <= 0.0f)
                    {
                        m_state = UpdateState.InnnerWorld_ZoomIn;
                        m_time = m_ZoomInTime_Innner;
                        OnSwitchCamera(true, true);
                        // The inner leg begins at the inner camera's zoom-out reference position.
                        m_currentCamera.transform.position = m_innerCameraPos_ZoomOut;
                        m_tempInitVellocity = Vector3.zero;
                        m_vellocity = m_tempInitVellocity;
                    }
                    else
                    {
                        // Example: a 10-unit move over the default 0.5 s gives 2*10/0.25 = 80
                        // units/s², which covers the distance in 0.5 s from rest.
                        Vector3 acc = CalcAcceleration(m_outerCameraPos_ZoomOut, m_outerCameraPos_ZoomIn, m_ZoomInTime_Outer, m_tempInitVellocity);  
                        UpdatePosition(acc);
                    }
                }
                break;
            case UpdateState.InnnerWorld_ZoomIn: //内ビュー遷移時の処理
                {
                    //ビュー遷移時間の処理
                    if (m_time <= 0.0f)
                    {
                        m_state = UpdateState.InnnerWorld_Stop;
                        m_time = 0.0f;
                        // Frame steps never add up exactly to the leg time, so the camera is
                        // snapped onto its end point when the timer runs out.
                        m_currentCamera.transform.position = m_innerCameraPos_ZoomIn;
                        m_tempInitVellocity = Vector3.zero;
                        m_vellocity = m_tempInitVellocity;
                    }
                    else
                    {
                        //加速度の計算;
                        Vector3 acc = CalcAcceleration(m_innerCameraPos_ZoomOut, m_innerCameraPos_ZoomIn, m_ZoomInTime_Innner, m_tempInitVellocity);
                        UpdatePosition(acc);
                    }
                }
                break;
            case UpdateState.InnnerWorld_Stop: //内ビュー停止時の処理
                {
                    if (m_switchRequest)
                    {
                        Debug.Log("UpdateState.InnnerWorld_Stop");
                        m_state = UpdateState.InnnerWorld_ZoomOut;
                        m_switchRequest = false;
                        m_tempInitVellocity = Vector3.zero;
                        m_vellocity = m_tempInitVellocity;
                        m_time = m_ZoomOutTime_Inner;
                    }
                }
                break;
            case UpdateState.InnnerWorld_ZoomOut: //内ビュー遷移時の処理
                {
                    if (m_time <= 0.0f)
                    {
                        // Zooming out mirrors zooming in: the inner camera returns to its zoom-out
                        // reference, then the outer camera takes over at its zoom-in reference.
                        m_state = UpdateState.OuterWorld_ZoomOut;
                        m_time = m_ZoomOutTime_Outer;
                        OnSwitchCamera(false, true);
                        m_currentCamera.transform.position = m_outerCameraPos_ZoomIn;
                        m_tempInitVellocity = Vector3.zero;
                        m_vellocity = m_tempInitVellocity;
                    }
                    else
                    {
                        Vector3 acc = CalcAcceleration(m_innerCameraPos_ZoomIn, m_innerCameraPos_ZoomOut, m_ZoomOutTime_Inner, m_tempInitVellocity);
                        UpdatePosition(acc);
                    }
                }
                break;
            case UpdateState.OuterWorld_ZoomOut: //外ビュー遷移時の処理
                {
                    if (m_time <= 0.0f)
                    {
                        m_state = UpdateState.OuterWorld_Stop;
                        m_time = 0.0f;
                        // Puts the outer camera back where it began, so repeated zoom cycles do
                        // not drift.
                        m_currentCamera.transform.position = m_outerCameraPos_ZoomOut;
                        m_tempInitVellocity = Vector3.zero;
                        m_vellocity = m_tempInitVellocity;
                    }
                    else
                    {
                        Vector3 acc = CalcAcceleration(m_outerCameraPos_ZoomIn, m_outerCameraPos_ZoomOut, m_ZoomOutTime_Outer, m_tempInitVellocity);
                        UpdatePosition(acc);
                    }
                }
                break;
        }              
	}    

    //各ビューのカメラ切り替え用リクエスト関数
    public void ZoomSwitchRequest()
    {
        m_switchRequest = true;
    }

    //ビューの切り替え処理をするための関数
    public void OnSwitchCamera(bool bInner ,bool bZoom)
    {
        // bInner picks which camera is active and current; bZoom chooses that camera's zoomed end
        // (inner: zoom-out reference, outer: zoom-in reference) instead of its resting spot.
        if(m_OuterCamera != null || m_InnerCamera != null)
        {
            m_OuterCamera.SetActive(!bInner);
            m_InnerCamera.SetActive(bInner);

            if (bInner == true)
            {
                m_currentCamera = m_InnerCamera;
                if (bZoom == true)
                {
                    m_InnerCamera.transform.position = m_innerCameraPos_ZoomOut;
                }
                else
                {
                    m_InnerCamera.transform.position = m_innerCameraPos_ZoomIn;
                }
            }
            else
            {
                m_currentCamera = m_OuterCamera;
                if (bZoom == true)
                {
                    m_OuterCamera.transform.position = m_outerCameraPos_ZoomIn;
                }
                else
                {
                    m_OuterCamera.transform.position = m_outerCameraPos_ZoomOut;
                }

                //外面用ボイスの再生リクエスト
                GameObject voice = GameObject.Find("Voice");
                // Every switch to the outer camera, including the one in Start, requests the
                // voice; VoiceManager then plays its next clip after its interval.
                if (voice != null)
                {
                    VoiceManager vm = voice.GetComponent<VoiceManager>();
                    if (vm != null)
                    {
                        vm.PlayRequest();
                    }
                }
            }           
        }
    }

    /// <summary>
    /// Solves s = a·t²/2 per axis for the acceleration that covers endPos - startPos in the given
    /// time from rest; the result is also kept in m_acc.
    /// </summary>
    public Vector3 CalcAcceleration(Vector3 startPos,Vector3 endPos,float time,Vector3 initVellocity)
    {
       //加速を計算 2*s/(t^2)
        Vector3 acc = (2.0f * (endPos - startPos))/(time * time);

        m_acc = acc;

        return acc;
    }

    //位置の更新
    public  void UpdatePosition(Vector3 a)
    {
        // Updates velocity first, then position, using the same frame time for both; the camera
        // moved is whichever one OnSwitchCamera last made current.
        m_vellocity += a * Time.deltaTime; //速度を計算
        m_currentCamera.transform.position += m_vellocity * Time.deltaTime;//位置の更新
    }
}
