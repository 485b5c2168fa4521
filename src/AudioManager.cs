/*
 * Keeps one audio object across scene loads, with a looping source for music from Resources/BGM
 * and a second for overlapping effects from Resources/SE.
 */
using UnityEngine;

//シングルトンを継承
public class AudioManager : SingletonMonoBehaviour<AudioManager>
{
	private AudioSource bgmSource;
	private AudioSource seSource;

	void Awake()
	{
		// A later copy destroys its own object and returns before adding sources, so only the
		// instance already held plays sound.
		if (this != SingletonMonoBehaviour<AudioManager>.Instance)
		{
			Destroy(this.gameObject);
			return;
		}

		DontDestroyOnLoad(this.gameObject);

		//BGMはループ、効果音は重ねて鳴らす
		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		seSource = gameObject.AddComponent<AudioSource>();
	}

	public void PlayBGM(string name)
	{
		bgmSource.clip = Resources.Load("BGM/" + name, typeof(AudioClip)) as AudioClip;
		bgmSource.Play();
	}

	public void StopBGM()
	{
		bgmSource.Stop();
	}

	public void PlaySE(string name)
	{
		seSource.PlayOneShot(Resources.Load("SE/" + name, typeof(AudioClip)) as AudioClip);
	}

	public void MuteSound(bool isMute)
	{
		bgmSource.mute = isMute;
		seSource.mute = isMute;
	}
}
