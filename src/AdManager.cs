/*
 * Keeps one ad object across scene loads; a requested interstitial is shown only once
 * Advertisement reports an ad ready.
 */
using UnityEngine;

using UnityEngine.Advertisements;

//シングルトンを継承
public class AdManager : SingletonMonoBehaviour<AdManager>
{
	private bool isRequest;

	void Awake()
	{
		if (this != SingletonMonoBehaviour<AdManager>.Instance)
		{
			Destroy(this.gameObject);
			return;
		}

		DontDestroyOnLoad(this.gameObject);
	}

	//インタースティシャル広告を出す予約
	public void RequestInterstitial()
	{
		isRequest = true;
	}

	//予約があり準備できていれば表示
	public void showInterstitial()
	{
		if (isRequest && Advertisement.IsReady())
		{
			Advertisement.Show();
			// Clearing the request here makes each request show at most one ad.
			isRequest = false;
		}
	}
}
