using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the background music (MusicConfig) and the sound effects (AudioConfig) by id on
/// AudioSources of its own GameObject. The system settings switch each kind on or off.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager instance = null;

	public bool EnablePlayMusic = true;
	public bool EnablePlayEffectSound = true;

	private AudioSource _musicSource;
	private int _nCurMusicId;
	// one source per sound id, so StopSound can stop a looping effect
	private Dictionary<int, AudioSource> _dictSoundSource = new Dictionary<int, AudioSource>();

	void Awake()
	{
		if (instance == null)
		{
			instance = this;
		}
	}

	public void InitAllMembers()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
		if (_musicSource == null)
		{
			_musicSource = gameObject.AddComponent<AudioSource>();
			_musicSource.loop = true;
		}
	}

	/// <summary>
	/// Starts the track after fDelay seconds; the track already playing is not restarted.
	/// </summary>
	public void PlayMusic(int nMusicId, float fDelay)
	{
		if (!EnablePlayMusic || !MusicConfig.dic.ContainsKey(nMusicId))
		{
			return;
		}
		if (_musicSource == null)
		{
			InitAllMembers();
		}
		if (_nCurMusicId == nMusicId && _musicSource.isPlaying)
		{
			return;
		}
		_nCurMusicId = nMusicId;
		ResourceManager.MyResMgr.AddRequest(MusicConfig.dic[nMusicId].musicName, "Music", OnLoadMusic, fDelay);
	}

	void OnLoadMusic(Object asset, object arg)
	{
		_musicSource.Stop();
		_musicSource.clip = asset as AudioClip;
		if (_musicSource.clip == null)
		{
			return;
		}
		float fDelay = (float)arg;
		if (fDelay > 0f)
		{
			StartCoroutine(PlayMusicLater(fDelay));
		}
		else
		{
			_musicSource.Play();
		}
	}

	IEnumerator PlayMusicLater(float fDelay)
	{
		yield return new WaitForSeconds(fDelay);
		if (EnablePlayMusic)
		{
			_musicSource.Play();
		}
	}

	public void StopMusic()
	{
		StopAllCoroutines();
		if (_musicSource != null)
		{
			_musicSource.Stop();
		}
		_nCurMusicId = 0;
	}

	public void Playsound(int nAudioId)
	{
		if (!EnablePlayEffectSound || !AudioConfig.dic.ContainsKey(nAudioId))
		{
			return;
		}
		ResourceManager.MyResMgr.AddRequest(AudioConfig.dic[nAudioId].audioName, "Audio", OnLoadSound, nAudioId);
	}

	void OnLoadSound(Object asset, object arg)
	{
		AudioClip clip = asset as AudioClip;
		if (clip == null)
		{
			return;
		}
		int nAudioId = (int)arg;
		AudioSource source;
		if (!_dictSoundSource.TryGetValue(nAudioId, out source) || source == null)
		{
			source = gameObject.AddComponent<AudioSource>();
			_dictSoundSource[nAudioId] = source;
		}
		source.clip = clip;
		source.volume = AudioConfig.dic[nAudioId].audioVolume;
		source.Play();
	}

	public void StopSound(int nAudioId)
	{
		AudioSource source;
		if (_dictSoundSource.TryGetValue(nAudioId, out source) && source != null)
		{
			source.Stop();
		}
	}
}
