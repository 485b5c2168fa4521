/*
 * A single persistent instance draws a full-screen black overlay in OnGUI while a coroutine fades
 * to black, loads the scene and fades back.
 */
using UnityEngine;
using System.Collections;


public class FadeManager : SingletonMonoBehaviour<FadeManager>
{

	Texture2D blackTexture;
	float fadeAlpha;
	bool isFading;

	public void Awake()
	{
		// Extra copies remove only this component, not their GameObject.
		if (this != Instance)
		{
			Destroy(this);
			return;
		}
		// シーンを遷移しても破棄しない
		DontDestroyOnLoad(gameObject);
		// 使う色だけの解像度の低い黒テクスチャを作ります
		blackTexture = new Texture2D(32, 32, TextureFormat.RGB24, false);
		blackTexture.ReadPixels(new Rect(0f, 0f, 32, 32), 0, 0, false);
		blackTexture.SetPixel(0, 0, Color.white);
		blackTexture.Apply();
	}

	public void OnGUI()
	{
		if (! isFading)
		{
			return;		// フェード中じゃないなら何もしない
		}
		// 透明度を更新して黒テクスチャを書き写す
		GUI.color = new Color(0f, 0f, 0f, fadeAlpha);
		// GUI.color multiplies the texture, so the overlay is black at alpha fadeAlpha whatever
		// the texture's pixels are.
		GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blackTexture);

	}
		
	/// <summary>
	/// Each call starts its own coroutine, and all running coroutines write to the one fadeAlpha.
	/// </summary>
	public void LoadLevel(string scene, float interval)	// インターバル秒かけて画像切り替えしたい
	{
		StartCoroutine(TransScene(scene, interval));	// コルーチン始動
	}

	IEnumerator TransScene(string scene, float interval)
	{
		// だんだん暗く
		isFading = true;
		float time = 0f;
		// Alpha goes 0 to 1 over interval seconds. An interval of 0 still runs one frame, since 0
		// <= 0, at full alpha.
		while (time <= interval)
		{
			fadeAlpha = Mathf.Lerp(0f, 1f, interval > 0f ? time / interval : 1f);
			time += Time.deltaTime;
			yield return 0;
		}
		// The fade-in loop keeps running after the load because DontDestroyOnLoad keeps this
		// object alive.
		Application.LoadLevel(scene);

		//だんだん明るく
		time = 0f;
		while (time <= interval)
		{
			fadeAlpha = Mathf.Lerp(1f, 0f, interval > 0f ? time / interval : 1f);
			time += Time.deltaTime;
			yield return 0;
		}
		isFading = false;
	}

}
