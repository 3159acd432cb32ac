using UnityEngine;

/// <summary>
/// The player's saved state: each value is read from and written to PlayerPrefs at once.
/// </summary>
public class Profile
{
	public int buildingsCount {
		get { return PlayerPrefs.GetInt ("buildingsCount"); }
		set { PlayerPrefs.SetInt ("buildingsCount", value); }
	}

	public string buildingsJSON {
		get { return PlayerPrefs.GetString ("buildingsJSON"); }
		set { PlayerPrefs.SetString ("buildingsJSON", value); }
	}

	public string playerJSON {
		get { return PlayerPrefs.GetString ("playerJSON"); }
		set { PlayerPrefs.SetString ("playerJSON", value); }
	}

	public string tilesJSON {
		get { return PlayerPrefs.GetString ("tilesJSON"); }
		set { PlayerPrefs.SetString ("tilesJSON", value); }
	}

	public int tutorial {
		get { return PlayerPrefs.GetInt ("tutorial"); }
		set { PlayerPrefs.SetInt ("tutorial", value); }
	}

	public int maxLevels {
		get { return PlayerPrefs.GetInt ("maxLevels"); }
		set { PlayerPrefs.SetInt ("maxLevels", value); }
	}

	public float soundVolume {
		get { return PlayerPrefs.GetFloat ("soundVolume", 1); }
		set { PlayerPrefs.SetFloat ("soundVolume", value); }
	}

	public float musicVolume {
		get { return PlayerPrefs.GetFloat ("musicVolume", 1); }
		set { PlayerPrefs.SetFloat ("musicVolume", value); }
	}

	/// <summary>
	/// The day of the last daily bonus, MM/dd/yyyy; "" while unset.
	/// </summary>
	public string date {
		get { return PlayerPrefs.GetString ("date"); }
		set { PlayerPrefs.SetString ("date", value); }
	}

	public void setStars (int level, int stars)
	{
		PlayerPrefs.SetInt ("stars" + level, stars);
	}
}
