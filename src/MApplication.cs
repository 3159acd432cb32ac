using UnityEngine;

/// <summary>
/// Lives in every scene: holds the player's profile, the visible world area and the pause.
/// </summary>
public class MApplication : MonoBehaviour
{
	private static MApplication _instance = null;
	public static MApplication instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(MApplication)) as MApplication;
				if (_instance == null) {
					_instance = new GameObject ().AddComponent<MApplication> ();
					_instance.gameObject.name = _instance.GetType ().Name;
				}
			}
			return _instance;
		}
	}

	public Profile profile;
	public int currentLevel;
	// There is no ad service, so there is never a banner.
	public bool hasBanner = false;

	void Awake ()
	{
		profile = new Profile ();
		MSound.volume = profile.soundVolume;
		MMusic.volume = profile.musicVolume;
	}

	/// <summary>
	/// The camera's visible world area.
	/// </summary>
	public Rect worldViewArea {
		get {
			Camera cam = Camera.main;
			float height = cam.orthographicSize * 2;
			float width = height * cam.aspect;
			return new Rect (cam.transform.position.x - width / 2, cam.transform.position.y - height / 2, width, height);
		}
	}

	/// <summary>
	/// True stops time, false runs it again.
	/// </summary>
	public bool pause {
		set {
			Time.timeScale = value ? 0 : 1;
		}
	}
}
