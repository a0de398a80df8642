/*
 * Fades a full-screen overlay from fadeColor to clear, starting on its own in Start. Update lowers
 * alpha by the frame time, capped at 1 per frame, so the fade takes about a second. OnGUI draws a
 * 1x1 texture stretched over the screen with that alpha, and FadeEnd turns true once alpha reaches
 * 0.
 */
using UnityEngine;

public class Fade_In : MonoBehaviour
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
		alpha = 1.0f;
		fadeFlag = false;

		FadeON();
	}

	void Update()
	{
		if (fadeFlag == true)
		{
			alpha -= Mathf.Clamp01(Time.deltaTime);
		}
	}

	void OnGUI()
	{
		if (fadeFlag == true)
		{
			GUI.color = new Color(fadeColor.r,fadeColor.g,fadeColor.b, alpha);  // カラー設定
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),
			                fadeTex); // テクスチャ描画
		}
	}

	public void FadeON()
	{
		fadeFlag = true;
	}

	public bool FadeEnd()
	{
		if (alpha <= 0.0f)
			return true;

		return false;
	}
}
