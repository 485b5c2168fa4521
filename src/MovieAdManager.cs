/*
 * Keeps one Unity Ads manager alive across scene loads and initializes the ads service in Awake
 * when the platform supports it; callers check CanPlay and then call Play, which routes the ad's
 * show result to the matching optional callback.
 */
using UnityEngine;
using System;

using UnityEngine.Advertisements;

//シングルトンを継承
public class MovieAdManager : SingletonMonoBehaviour<MovieAdManager>
{
	[SerializeField] private string _unityAdsiosID;
	[SerializeField] private string _unityAdsAndroidID;
	
	void Awake()
	{
		if (this != SingletonMonoBehaviour<MovieAdManager>.Instance)
		{
			Destroy(this.gameObject);
			return;
		}
		
		DontDestroyOnLoad(this.gameObject);
		
		//本番
		if (Advertisement.isSupported) {
			//Android
			Advertisement.Initialize (_unityAdsAndroidID, false);
		}
	}
	
	public bool CanPlay() {
		return Advertisement.isSupported && Advertisement.IsReady();
	}
	
	public void Play(Action OnFinished = null, Action OnFailed = null, Action OnSkipped = null) {

		// A result whose callback was left null does nothing, so passing only OnFinished gives no
		// notice of a skip or failure.
		Action<ShowResult> callback = (ShowResult result) =>
		{
			if (result == ShowResult.Finished && OnFinished != null)
			{
				OnFinished();
			}
			else if (result == ShowResult.Failed && OnFailed != null)
			{
				OnFailed();
			}
			else if (result == ShowResult.Skipped && OnSkipped != null)
			{
				OnSkipped();
			}
		};
		
		var showOptions = new ShowOptions() { resultCallback = callback };
		Advertisement.Show(null, showOptions);
	}
}
