// Stand-in for the audio plug-in (AudioController), a plain stand-in: nothing sounds; it records
// and logs what is played and answers IsPlaying from that.
using System.Collections.Generic;
using UnityEngine;

public static class AudioController
{
	static readonly HashSet<string> started = new HashSet<string>();
	static string music;

	public static void PlayMusic(string audioID)
	{
		if (music != null) started.Remove(music);
		started.Add(music = audioID);
		Debug.Log("Music: " + audioID);
	}

	public static void Play(string audioID, float volume, float pitch, float delay)
	{
		started.Add(audioID);
		Debug.Log("Sound: " + audioID + " volume " + volume + " pitch " + pitch + " delay " + delay);
	}

	public static bool IsPlaying(string audioID) { return started.Contains(audioID); }
}
