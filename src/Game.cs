/*
 * Runs the main play scene and is reached through a lazily created singleton. On setup it either
 * resets the profile and starts the tutorial, or restores saved data and loads tiles half a second
 * later. It then wires the pause, build and shop buttons to sounds and windows, and schedules a
 * resize of the build window. The back key closes the pause popup, closes the open window, shows
 * pause or returns to the menu, depending on which of these is on screen.
 */
using UnityEngine;

public class Game : MScene
{
	
	/// <summary>
	/// Stays null until the first read of instance fills it.
	/// </summary>
	private static Game _instance = null;
	
	public static Game instance {
		get {
			// The getter first looks for a Game already in the scene and only creates a new
			// GameObject if none is found; that object is named after the type, so it becomes
			// "Game".
			if (_instance == null) {
				_instance = FindObjectOfType (typeof(Game)) as Game;
				if (_instance == null) {
					_instance = new GameObject ().AddComponent<Game> ();
					_instance.gameObject.name = _instance.GetType ().Name;
					
				}
			}
			return _instance;
		}
	}
	
	
	/// <summary>
	/// Called by name through Invoke from showTutorial, so the string there must match this
	/// method's name.
	/// </summary>
	private void loadTiles()
	{
		JSONController.instance.LoadTilesData ();
	}

	public MSprite buildWindow;
	public GameObject pause;
	public GameObject finish;
    public bool helpFlag = false;
    public bool buildFlag = false;
	public bool back_on=false;
    public bool tileCollider = true;
    public bool sortByLayer = true;
	/// <summary>
	/// True for one second after InitGui, until changeStartGame clears it.
	/// </summary>
	public bool startgame =true;
	
	/// <summary>
	/// Set by showPause and cleared by the resume button in MPause.
	/// </summary>
	public bool pauseFlag = false;
	public bool zoom = false;
	
	public MButton buildBtn;
	public MSound sounds;
	private AudioClip audio;

	void changeStartGame()
	{
		startgame = false;
	}
	
	protected override void InitGui ()
	{
		Invoke("changeStartGame", 1.0f);
		RenameLabels ();
		// Reads profile.tutorial and picks either the fresh-tutorial path or the saved-data path.
		showTutorial ();
		Input.multiTouchEnabled = true;
		base.InitGui ();
		getButton("PauseBtn").onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		getButton("PauseBtn").onClick = delegate(MButton a) {
			getSound("UpSnd").play ();
			showPause ();
		};
		buildBtn.onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		buildBtn.onClick = delegate(MButton a) {
			getSound("UpSnd").play ();
			WindowsController.instance.build.SetActive (true);
			// The tutorial moves forward one state only when contr returns true for this button's
			// name.
			if (TutorialController.instance.contr (a.name))
				TutorialController.instance.ShowState (TutorialController.instance.stateTutorial + 1);
		};
		getButton("ShopBtn").onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		getButton("ShopBtn").onClick = delegate(MButton a) {
			getSound("UpSnd").play ();
			WindowsController.instance.shop.SetActive (true);
		};
		// Clicks on the tutorial info box advance the tutorial in the same way.
		TutorialController.instance.infobox.GetComponent<MButton> ().onClick = delegate(MButton a) {
			if (TutorialController.instance.contr (a.name))
				TutorialController.instance.ShowState (TutorialController.instance.stateTutorial + 1);
		};

        if (sortByLayer)
            distribToLayer();

		// The build window is scaled 0.05 seconds later instead of during this call.
		Invoke ("resize", 0.05f);
	}

	void resize ()
	{
		buildWindow.gameObject.transform.localScale = Vector3.one;

		// The view width over the window width: a 10-wide view and a 5-wide window give a scale of 2.
		float s = MApplication.instance.worldViewArea.width / buildWindow.width;
		buildWindow.scaleY = s;
		buildWindow.scaleX = s;
	}

	private void RenameLabels()
	{
		// If no CharName object exists, nothing is renamed and no error occurs.
		if(GameObject.Find("CharName") != null)
		{
			GameObject.Find("CharName").GetComponent<MLabel>().text = Localization.getText ("charName");
		}
	}

	/// <summary>
	/// Setting tutorial to 0 means the next showTutorial call takes the fresh-start branch;
	/// MPause's replay button calls this before it reloads the scene.
	/// </summary>
	public void ClearData()
	{
		MApplication.instance.profile.buildingsCount = 0;
		MApplication.instance.profile.buildingsJSON = string.Empty;
		MApplication.instance.profile.playerJSON = string.Empty;
		MApplication.instance.profile.tilesJSON = string.Empty;
		MApplication.instance.profile.tutorial = 0;
	}

	private void showTutorial()
	{
		// Tutorial 0 clears the saved strings and count, loads defaults and shows state 1; any
		// other value restores the saved JSON and offers the day bonus.
		if (MApplication.instance.profile.tutorial == 0) 
		{
			Debug.Log ("Tutorial Start!");
			MApplication.instance.profile.buildingsCount = 0;
			MApplication.instance.profile.buildingsJSON = string.Empty;
			MApplication.instance.profile.playerJSON = string.Empty;
			MApplication.instance.profile.tilesJSON = string.Empty;
			JSONController.instance.LoadDefault ();
			TutorialController.instance.TutorialActive = true;
			TutorialController.instance.ShowState (1);
		} else {
			JSONController.instance.ActivateJSON (); 
			Invoke ("loadTiles", 0.5f);

			TutorialController.instance.TutorialActive = false;
			
			WindowsController.instance.showDayBonus ();
		}
	}
	//For testing only
	private void cheat()
	{
		BCS bcs = GameObject.Find("BuildingController").GetComponent<BCS>();
		bcs.energy = 9999;
		bcs.money = 9999;
		bcs.gems = 1000;
		bcs.happy = 1000;
		bcs.population = 1000;
		bcs.populationall = 1000;
	}
	
	private void showPause()
	{

		// Pause is set only when the popup is hidden, so a second press does nothing.
		if (!pause.activeSelf) 
		{
			pauseFlag = true;
			pause.SetActive (true);
		}
	}
	
	private void showFinish(string text)
	{
		if (!finish.activeSelf) {
			finish.GetComponent<MFinish>().label.text = text;
			finish.SetActive(true);
		}
	}
	
	public void audioPlay(string src)  {
		// When the resource is missing, the clip is null, nothing plays and the AudioSource keeps
		// its previous clip.
		audio = Resources.Load(src) as AudioClip;
		if (audio != null) {
			sounds.GetComponent<AudioSource>().clip = audio;
			sounds.play();
		}
	}
	

	
	/// <summary>
	/// Only a win records stars, and only a win of the last unlocked level raises maxLevels by one.
	/// </summary>
	private void Complete(bool complete, int stars)
	{
		showFinish(Localization.getText((complete)?"Win!":"Lose!"));
		if (complete) {
			MApplication.instance.profile.setStars(MApplication.instance.currentLevel, stars);
			// For example, winning level 3 with maxLevels 3 raises it to 4, while winning level 2
			// leaves it at 3.
			if (MApplication.instance.currentLevel >= MApplication.instance.profile.maxLevels)
				MApplication.instance.profile.maxLevels ++;
		}
	}


	
	protected override void OnBackClick ()
	{
		base.OnBackClick ();

		// Back does nothing here while zoomed, during the tutorial, or while back_on is false.
		if (!instance.zoom && TutorialController.instance.TutorialActive == false)
		{
			if (back_on == true)
			{
				// GameObject.Find returns only active objects, so finding Pause means it is on
				// screen; closing it also sets time scale back to 1.
				if (GameObject.Find ("Pause")) {
					if (GameObject.Find ("Pause").activeSelf) {
						GameObject.Find ("Pause").SetActive (false);
						Time.timeScale = 1.0f;
						WindowsController.instance.GUIShow ();
					}
				} else if (!GameObject.Find ("Finish")) {
					if (WindowsController.instance.windowsShow) {
						WindowsController.instance.activeWindow.SetActive (false);
					} else {
						showPause ();
					}
				} else {
					// Reached only when a Finish object is active.
					Application.LoadLevel ("Menu");
				}
			
			}
		}
		
		// Runs on every back press, whichever branch above was taken.
		GameObject.Find ("ZoomIn").GetComponent<ZoomIn> ().zoom ();
	}
	
}
