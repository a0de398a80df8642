/*
 * Cycles the renderer's material through textures, switching to the next one each time more than
 * changeTime seconds have passed since the last switch, and wrapping to the first after the last.
 */
using UnityEngine;

public class BG_InnerAnim : MonoBehaviour
{
	public Material BGmaterial;
	public Texture2D[] textures;
	public float changeTime = 0.5f;

	private int texNum;
	private float timer;
	private float oldTimer;
	private float defTime;

	// Use this for initialization
	void Start()
	{
		defTime = Time.time;

		timer = 0;
		oldTimer = 0;
		texNum = 0;
	}
	
	// Update is called once per frame
	void Update()
	{
		NumChange();
	}

	void NumChange()
	{
		timer = Time.time - defTime;

		// The test is strictly greater, so with changeTime 0.5 the switch lands on the first frame
		// after 0.5 seconds, not on it.
		if(timer - oldTimer > changeTime)
		{
			OldTimerUpdate();
			texNum ++;
			MaxLoop();
			MaterialTexChange();
		}
	}

	void OldTimerUpdate()
	{
		oldTimer = timer;
	}

	void MaxLoop()
	{
		if(texNum > textures.Length -1 )
		{
			texNum = 0;
		}
	}

	void MaterialTexChange()
	{
		renderer.material.mainTexture = textures[texNum];
	}
}
