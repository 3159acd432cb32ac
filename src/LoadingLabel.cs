using UnityEngine;

public class LoadingLabel : MonoBehaviour {
	/// <summary>
	/// Runs once before the first frame; needs an MLabel on this object.
	/// </summary>
	void Start () {
		// Localize the label immediately at startup
		gameObject.GetComponent<MLabel>().text = Localization.getText("loading");
	}

	void Update () {
	}
}
