/*
 * Keeps the sound and music buttons and sliders in step with MSound and MMusic volumes and writes
 * every change to the profile. A button toggles its volume between 0 and 1, while a slider can set
 * any value. A button is drawn at half alpha while its volume is zero. Back goes to Menu.
 */
using UnityEngine;

public class Settings : MScene
{	
	protected override void InitGui ()
	{
		base.InitGui ();
		
		MButton sbtn = getButton("SoundBtn");
		MButton mbtn = getButton("MusicBtn");
		MSlider mslider = getSlider("MusicSlider");
		MSlider sslider = getSlider("SoundSlider");
		
		sbtn.alpha = MSound.volume==0.0f?0.5f:1;
		mbtn.alpha = MMusic.volume==0.0f?0.5f:1;
		mslider.value = MMusic.volume;
		sslider.value = MSound.volume;
		
		sbtn.onClick = delegate(MButton a) {
			// Any nonzero volume becomes 0, and 0 becomes 1; for example, 0.4 turns to 0, then a
			// second click turns it to 1.
			float val = (MSound.volume==0)?1:0;
			MApplication.instance.profile.soundVolume = val;
			MSound.volume = val;
			sbtn.alpha = MSound.volume==0.0f?0.5f:1;
			sslider.value = MSound.volume;
			getSound("UpSnd").play ();
		};
		sbtn.onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};

		mbtn.onClick = delegate(MButton a) {
			float val = (MMusic.volume==0)?1:0;
			MApplication.instance.profile.musicVolume = val;
			MMusic.volume = val;
			mbtn.alpha = MMusic.volume==0.0f?0.5f:1;
			mslider.value = MMusic.volume;
			getSound("UpSnd").play ();
		};
		mbtn.onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};

		getButton("BackBtn").onClick = delegate(MButton a) {
			getSound("UpSnd").play ();
			Application.LoadLevel("Menu");
		};
		getButton("BackBtn").onDown = delegate(MButton a) {
			getSound("DownSnd").play ();
		};
		
		// Slider changes update the button's alpha but never move the slider itself.
		mslider.onUpdate = delegate(MSlider a) {
			float val = mslider.value;
			MApplication.instance.profile.musicVolume = val;
			MMusic.volume = val;
			mbtn.alpha = MMusic.volume==0.0f?0.5f:1;
		};
		sslider.onUpdate = delegate(MSlider a) {
			float val = sslider.value;
			MApplication.instance.profile.soundVolume = val;
			MSound.volume = val;
			sbtn.alpha = MSound.volume==0.0f?0.5f:1;
		};
		
		distribToLayer();		
	}
	
	protected override void OnBackClick ()
	{
		base.OnBackClick ();
		Application.LoadLevel("Menu");
	}
}
