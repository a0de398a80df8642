/*
 * Shifts a GUITexture button down by 0.01 in viewport units while the left mouse button is held
 * over it, and returns it to its start position on every other frame.
 */
using UnityEngine;

public class GUIEventButtonAnime : MonoBehaviour {

    private Vector3 defpos;

    // Use this for initialization
    void Start()
    {
        // 最初の座標格納
        defpos = transform.position;
    }
    
    // Update is called once per frame
    void Update () {
        // 動かす前に最初の座標にして演算を狂わせないようにする
        transform.position = defpos;

		if (this.guiTexture.HitTest( Input.mousePosition )){
            StartEvent();
        }

	}

    void StartEvent()
    {
		if (Input.GetMouseButton(0))
        {
            ButtonAnimation();
        }
    }

    void ButtonAnimation()
    {
		if( this.guiTexture.enabled ){
			transform.position = new Vector3( defpos.x, defpos.y + -0.01f, defpos.z );
		}
    }


}
