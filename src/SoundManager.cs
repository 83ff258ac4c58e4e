using UnityEngine;

/// <summary>
/// 배경음, 효과음
/// </summary>
public class SoundManager : SingletonMono<SoundManager>
{
	public static SoundManager instance { get { return Instance; } }

	public void SetSoundList()
	{
	}

	public void PlayBGM(int index, float volume)
	{
	}

	public void playSound(string name, float volume)
	{
	}

	public void StopBGM()
	{
	}
}
