/*
 * Runs the main menu: the Settings and Play buttons play press and release sounds and load their
 * scenes, the title is set, and back quits the application.
 */
using UnityEngine;

public class Menu : MScene
{
	public GameObject moreGames;
	
	protected override void InitGui ()
	{
		base.InitGui ();
		
		Debug.Log (Localization.getText ("exit?"));

		getButton("SettingsBtn").onClick = delegate(MButton a) {
			getSound("UpSnd").play ();
			Application.LoadLevel("Settings");
		};
		getButton("SettingsBtn").onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		getButton("PlayBtn").onClick = delegate(MButton a) {
			getSound("UpSnd").play ();
			Application.LoadLevel("Levels");
		};
		getButton("PlayBtn").onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		
		getLabel("Title").text = "Game\nTitle";
		
		// With a banner, the logo is moved to a fixed y.
		if (MApplication.instance.hasBanner)
			GameObject.Find("Logo").GetComponent<MSprite>().y = 1.61f;
		
		distribToLayer();
	}
	
	protected override void OnBackClick ()
	{
		base.OnBackClick ();
		Application.Quit();
	}
}
