using UnityEngine;

/// <summary>
/// The game's texts, read once from Resources/Localization.xml: &lt;text key="..."&gt;...&lt;/text&gt;
/// under &lt;localization&gt;. A missing key gives the key itself.
/// </summary>
public class Localization
{
	private static XMLNodeList texts = null;

	public static string getText (string key)
	{
		if (texts == null) {
			XMLParser parser = new XMLParser ();
			texts = parser.Parse (Resources.Load<TextAsset> ("Localization").text).GetNodeList ("localization>0>text");
		}
		foreach (XMLNode text in texts) {
			if (text.GetValue ("@key") == key)
				return text.GetValue ("_text");
		}
		return key;
	}
}
