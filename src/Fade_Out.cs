/*
 * Fades a full-screen overlay from clear to fadeColor once FadeON is called. Update raises alpha
 * by the frame time, capped at 1 per frame, so the fade takes about a second. OnGUI draws the
 * stretched 1x1 texture with that alpha, and FadeEnd turns true once alpha reaches 1.
 */
using UnityEngine;

public class Fade_Out : MonoBehaviour
{
	public Color fadeColor = new Color(0,0,0,1);
	private Texture2D fadeTex;					// フェードで表示するテクスチャ
	private float alpha;						// フェード中の透明度
	private bool fadeFlag;						// フェードフラグ true:フェード中 false:動いてない
	
	// Use this for initialization
	void Awake()
	{
		// テクスチャ作成
		fadeTex = new Texture2D(1, 1, TextureFormat.RGB24, false);
		fadeTex.SetPixel(0,0,fadeColor);
		fadeTex.Apply();
	}

	void Start()
	{
		alpha = 0f;
		fadeFlag = false;
	}

	void Update()
	{
		if (fadeFlag == true)
		{
			alpha += Mathf.Clamp01(Time.deltaTime);
		}
	}

	void OnGUI()
	{
		if (fadeFlag == true)
		{
			GUI.color = new Color(fadeColor.r,fadeColor.g,fadeColor.b,alpha);  // カラー設定
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),
			                fadeTex); // テクスチャ描画
		}
	}

	public void FadeON()
	{
		fadeFlag = true;
	}

	//フェードアウトを終わったかどうか
	public bool FadeEnd()
	{
		if (alpha >= 1.0f)
			return true;

		return false;
	}
}
