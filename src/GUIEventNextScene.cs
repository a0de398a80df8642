using UnityEngine;

public class GUIEventNextScene : MonoBehaviour {
	
	public string NextSceneName;
	/// <summary>
	/// Must be on this same object, because Update polls it every frame.
	/// </summary>
	private Fade_Out fadeOut;
	
	void Start ()
	{
		fadeOut = this.gameObject.GetComponent<Fade_Out>();
	}
	
	void Update ()
	{
		//If touching a GUITexture
		if (guiTexture.HitTest(Input.mousePosition))
		{
			//GUI Event is executed
			StartEvent();
		}
		//When 3D fade-out is executed, transition is done
		if (fadeOut.FadeEnd())
		{
			// Checked every frame, so the scene is loaded once the fade reports its end, whatever
			// started it.
			NextScene();
		}
	}
	
	//Processing of GUITexture events
	void StartEvent()
	{
		// The release has to happen over the texture, because StartEvent is reached only after a
		// hit test.
		if(Input.GetMouseButtonUp(0) )
		{
			fadeOut.FadeON();
		}
	}
	
	//Transition Destination scene
	void NextScene()
	{
		Application.LoadLevel(NextSceneName);
	}
}
