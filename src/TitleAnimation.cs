using UnityEngine;

//Element Title animation
public class TitleAnimation : MonoBehaviour {


	// Use this for initialization
	void Start ()
	{
		// The clip name must match the imported animation, or nothing plays.
		animation.Play("Take 001");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
