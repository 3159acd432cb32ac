using UnityEngine;

/// <summary>
/// A sound effect, played at the volume that all of them share.
/// </summary>
public class MSound : MonoBehaviour
{
	public static float volume = 1;

	public void play ()
	{
		AudioSource source = GetComponent<AudioSource> ();
		source.volume = volume;
		source.Play ();
	}
}
