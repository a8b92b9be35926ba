using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays sounds on pooled objects, each with its own AudioSource; a source that has stopped is
/// reused. masterVolume is the volume of the sounds started from then on.
/// </summary>
public static class ESoundManager {

	public static float masterVolume = 1f;

	private static List<EPooledSound> _pool = new List<EPooledSound>();

	public static void PlaySound(string path) {
		playSound(path);
	}

	public static void playSound(string path) {
		playSound(Resources.Load<AudioClip>(path));
	}

	public static EPooledSound playSound(AudioClip clip) {
		return Play(clip, false);
	}

	public static EPooledSound LoopSound(AudioClip clip) {
		return Play(clip, true);
	}

	public static void StopSound(AudioClip clip) {
		foreach (EPooledSound sound in _pool) {
			if (sound != null && sound.audio.clip == clip) sound.audio.Stop();
		}
	}

	private static EPooledSound Play(AudioClip clip, bool loop) {
		// Objects destroyed with their scene leave the pool.
		_pool.RemoveAll(s => s == null);
		EPooledSound sound = _pool.Find(s => !s.audio.isPlaying);
		if (sound == null) {
			GameObject go = new GameObject("EPooledSound");
			GameObject.DontDestroyOnLoad(go);
			go.AddComponent<AudioSource>();
			sound = go.AddComponent<EPooledSound>();
			_pool.Add(sound);
		}
		sound.audio.clip = clip;
		sound.audio.loop = loop;
		sound.audio.volume = masterVolume;
		sound.audio.Play();
		return sound;
	}
}
