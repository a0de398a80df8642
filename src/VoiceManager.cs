using UnityEngine;

//----------------------------------------------------------------------
//Class to manage general audio clips
//----------------------------------------------------------------------
public class VoiceManager : MonoBehaviour
{
	private AudioSource m_audioSource = null;   //Source audio for playing

    public AudioClip[] m_AudioClips;           //Audio Source clips

    private int m_audioIndex = 0;              //index of audio clip

    //Timer for intervals of play/stop
    private float m_timer = 0.0f;
    public float m_interval = 2.0f;

    //----------------------------------------------------------------------
    //Initialize
    //----------------------------------------------------------------------
    void Start()
    {
        m_audioSource = GetComponent<AudioSource>();
        m_audioIndex = 0;
        m_timer = 0.0f;
    }
	
    //----------------------------------------------------------------------
    //Process each frame (General audio control)
    //----------------------------------------------------------------------
    void Update ()
	{
        //Subtract and count down the process determination time
        if (m_timer > 0.0f)
        {
            // The countdown stops once it reaches zero or below.
            m_timer -= Time.deltaTime;
        }

        //Playing de CenterVoice to switch to OuterWorld or InnerWorld (ey nose mouse face)
        if(m_timer < 0.0f && m_AudioClips[m_audioIndex] != null)
        {
            m_audioSource.clip = m_AudioClips[m_audioIndex]; //Substitutes the next audio clip for the audio source
            m_audioSource.Play();   //Play the voice
            m_audioIndex++;     
            // Wraps around so the clips play in order again and again; an empty array makes the
            // index lookup above throw.
            m_audioIndex %= m_AudioClips.Length; //Determine the next audio index
            m_timer = 0.0f;
        }

        //Play after the specified period of time
        //Testing to play when the mouse right-click
        //Actually called from the zoom controller
        if (Input.GetMouseButtonDown(1))
        {
            // Right click asks for playback the same way the camera switch does.
            PlayRequest();
        }
    }
    //----------------------------------------------------------------------
    //Called when to play
    //----------------------------------------------------------------------
    public void PlayRequest()
    {
        //Play after the specified period of time
        m_timer = m_interval;
    }
}
