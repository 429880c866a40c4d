using UnityEngine;

/// <summary>
/// Plays the game's music.
/// </summary>
public class AudioManager : MonoBehaviour 
{
	public AudioSource MenuAudio;
	
	public static AudioManager instance;
	
	void Awake()
	{
		instance=this;
	}
	
	public void StopMenuAudio()
	{
		MenuAudio.Stop();
	}
}
