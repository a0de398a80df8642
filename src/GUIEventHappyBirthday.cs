using UnityEngine;

public class GUIEventHappyBirthday : MonoBehaviour {

	/// <summary>
	/// Captured at Start but not read in the code shown; the descent below always starts from the
	/// placed position.
	/// </summary>
	Vector3 defpos;
	
	void Start ()
	{
		defpos = this.gameObject.transform.position;
	}

	void Update ()
	{
		//Move down slowly until the target height is reached
		if (this.transform.position.y > 0.5f)
		{
			// Falls at one unit per second until y is at most 0.5, so a release cannot leave the
			// scene before the text has landed.
			this.transform.position = new Vector3(
				this.transform.position.x,
				this.transform.position.y - 1 * Time.deltaTime,
				this.transform.position.z
				);
		}
		//Process to return to the title when you release the button
		else
		{
			// Only the release frame counts, so holding the button down does nothing.
			if(Input.GetMouseButtonUp(0) )
			{
				Application.LoadLevel("Title");
			}
		}
	}
}
