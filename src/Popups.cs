/*
 * Holds the popups shown over the play scene. MFinish shows at the end of a game and MPause during
 * play; both set MApplication.pause on setup and clear it in OnDestroy. Each wires its menu,
 * resume and replay buttons to sounds and scene loads, and sizes its collider to the full world
 * view area. MPopup adds nothing to MScene.
 */
using UnityEngine;

public class MFinish :MPopup
{
	public MLabel label;
	public MButton menuBtn;
	public MButton resumeBtn;
	public MButton replayBtn;

	protected override void InitGui ()
	{
		base.InitGui ();
		MApplication.instance.pause = true;
		menuBtn.onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		menuBtn.onClick = delegate(MButton a) {
			getSound("UpSnd").play ();
			Application.LoadLevel("Menu");
		};
		resumeBtn.onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		// Resume here leaves the game and goes to the Levels scene.
		resumeBtn.onClick = delegate(MButton a) {
			getSound("UpSnd").play ();
			MApplication.instance.pause = false;
			Application.LoadLevel("Levels");
		};
		replayBtn.onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		replayBtn.onClick = delegate(MButton a) {
			getSound("UpSnd").play ();
			Application.LoadLevel("Game");
		};
		back.renderer.sortingLayerName = "popup";
		label.renderer.sortingLayerName = back.renderer.sortingLayerName;
		// The label goes on the same layer as the background, one order higher, so it is drawn
		// above it.
		label.renderer.sortingOrder = back.renderer.sortingOrder + 1;
		menuBtn.renderer.sortingLayerName = "popup";
		resumeBtn.renderer.sortingLayerName = "popup";
		replayBtn.renderer.sortingLayerName = "popup";
		GetComponent<BoxCollider2D>().size = new Vector2(MApplication.instance.worldViewArea.width,MApplication.instance.worldViewArea.height);
	}

	void OnDestroy()
	{
		MApplication.instance.pause = false;
	}
}

public class MPause :MScene
{
	public MUIComponent label;
	public MButton menuBtn;
	public MButton resumeBtn;
	public MButton replayBtn;

	/// <summary>
	/// True in InitGui, false in OnDestroy.
	/// </summary>
	static public bool shown = false;

	protected override void InitGui ()
	{
		base.InitGui ();
		MPause.shown = true;
		MApplication.instance.pause = true;
		menuBtn.onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		menuBtn.onClick = delegate(MButton a) {
			getSound("UpSnd").play ();
			Application.LoadLevel("Menu");
		};
		resumeBtn.onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		resumeBtn.onClick = delegate(MButton a) {
			Game.instance.pauseFlag = false;
			Time.timeScale = 1.0f;
			getSound("UpSnd").play ();
			// The object is only hidden, so OnDestroy does not run on resume.
			gameObject.SetActive(false);
		};
		replayBtn.onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		replayBtn.onClick = delegate(MButton a) {
			getSound("UpSnd").play ();
			// Clearing first sets tutorial to 0, so the reloaded Game starts the tutorial again.
			Game.instance.ClearData();
			Application.LoadLevel("Game");
		};
		label.GetComponent<MLabel>().text = Localization.getText("pause");
		GetComponent<BoxCollider2D>().size = new Vector2(MApplication.instance.worldViewArea.width,MApplication.instance.worldViewArea.height);
	}
	void OnDestroy()
	{
		MPause.shown = false;
		MApplication.instance.pause = false;
	}
}

public class MPopup :MScene
{
}
