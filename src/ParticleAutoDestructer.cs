using UnityEngine;

//Destroys a non-looping particle effect after it has finished
public class ParticleAutoDestructer : MonoBehaviour {

	/// <summary>
	/// Extra seconds added after the system's duration so the last particles can fade out before
	/// the object goes.
	/// </summary>
	public float marginTime = 5.0f;
	// Use this for initialization
	void Start () {
		//Delete if this particle system isn't looping
		if(!particleSystem.loop)
			Destroy(gameObject,particleSystem.duration + marginTime);
	}
}
