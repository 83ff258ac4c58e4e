/*
 * Plays looping background music and one-shot effects through two AudioSources that it adds to its
 * own object on first use. Each public call runs SetSoundList first, so clips load lazily from
 * Resources/Sound.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 배경음, 효과음 (타이틀 씬에서 만들어져 씬 로드 후에도 남는다)
/// </summary>
public class SoundManager : SingletonMono<SoundManager>
{
	const int BGM_COUNT = 4;
	static readonly string[] soundNames = { "gamestart", "gameover", "victory", "lose" };

	public static SoundManager instance { get { return Instance; } }

	AudioSource bgmSource;
	AudioSource soundSource;
	List<AudioClip> bgmList = new List<AudioClip>();
	Dictionary<string, AudioClip> soundList = new Dictionary<string, AudioClip>();

	// Resources/Sound의 클립들을 불러온다
	public void SetSoundList()
	{
		// bgmSource doubles as the loaded flag, so the sources and clips are created only once.
		if (bgmSource != null)
			return;
		bgmSource = gameObject.AddComponent<AudioSource>();
		bgmSource.loop = true;
		soundSource = gameObject.AddComponent<AudioSource>();
		for (int i = 0; i < BGM_COUNT; i++)
			bgmList.Add(Resources.Load<AudioClip>("Sound/bgm" + i));
		foreach (string name in soundNames)
			soundList[name] = Resources.Load<AudioClip>("Sound/" + name);
	}

	public void PlayBGM(int index, float volume)
	{
		SetSoundList();
		// index must be 0 to 3 (below BGM_COUNT), and playSound needs a name from soundNames; any
		// other value throws from the indexer.
		bgmSource.clip = bgmList[index];
		bgmSource.volume = volume;
		bgmSource.Play();
	}

	public void playSound(string name, float volume)
	{
		SetSoundList();
		soundSource.PlayOneShot(soundList[name], volume);
	}

	public void StopBGM()
	{
		SetSoundList();
		bgmSource.Stop();
	}
}
