using UnityEngine;

/// <summary>
/// The looping music, kept at the volume that MMusic.volume sets.
/// </summary>
public class MMusic : MonoBehaviour
{
	public static float volume = 1;

	void Start ()
	{
		GetComponent<AudioSource> ().loop = true;
		GetComponent<AudioSource> ().volume = volume;
		GetComponent<AudioSource> ().Play ();
	}

	void Update ()
	{
		GetComponent<AudioSource> ().volume = volume;
	}
}
