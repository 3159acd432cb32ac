/*
 * Checks the Menu and Settings scenes, the pause popup, the Test scene, and the XML parser with
 * its localization fallback. Scene tests start from Play.Profile or Play.City and assert on the
 * loaded level name, the static volumes, the time scale and the printed output.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuButtonsLoadTheirScenesAndBackQuits()
    {
        string prefs = Play.Profile();
        Play.Start("Menu", prefs, "wait 0.1");
        Assert.Equal("Game\nTitle", Play.Get<MLabel>("Title").text);
        string output = Play.Run("click PlayBtn");
        Assert.Equal("Levels", Application.loadedLevelName);
        // Splitting on the sound line and subtracting one counts how often it appears, so this one
        // click prints the button sound twice.
        Assert.Equal(2, output.Split("sound: button").Length - 1);
        Play.Start("Menu", prefs, "click SettingsBtn");
        Assert.Equal("Settings", Application.loadedLevelName);
        // Back in the Menu scene quits the engine.
        Play.Start("Menu", prefs, "back");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void SettingsSetTheVolumesAndKeepThem()
    {
        string prefs = Play.Profile();
        // SoundBtn mutes the sound and dims its own button to half alpha, while dragging the
        // slider sets the music volume to 0.25.
        Play.Start("Settings", prefs, "click SoundBtn", "drag MusicSlider 0.25");
        Assert.Equal(0, MSound.volume);
        Assert.Equal(0.5f, Play.Get<SpriteRenderer>("SoundBtn").color.a);
        Assert.Equal(0.25f, MMusic.volume, 2);
        Assert.Equal(1, Play.Get<SpriteRenderer>("MusicBtn").color.a);
        Play.Run("drag MusicSlider 0", "click BackBtn");
        Assert.Equal("Menu", Application.loadedLevelName);

        // Restarting from the same prefs file restores the saved settings: the sound slider sits
        // at 0, and the music button is dimmed because music was dragged to 0.
        Play.Start("Settings", prefs, "wait 0.1");
        Assert.Equal(0, Play.Get<MSlider>("SoundSlider").value);
        Assert.Equal(0.5f, Play.Get<SpriteRenderer>("MusicBtn").color.a);
        // Clicking the dimmed MusicBtn brings the music volume back to 1, and back leaves for the
        // Menu scene.
        Play.Run("click MusicBtn", "back");
        Assert.Equal(1, MMusic.volume);
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void PausePopupStopsTimeAndResumesReplaysOrLeaves()
    {
        string prefs = Play.City(Play.Today);
        Play.Start("Game", prefs, "wait 1", "click PauseBtn");
        Assert.True(Play.Active("Pause"));
        // Pausing sets the time scale to 0, and resuming sets it back to 1.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Pause", Play.Get<MLabel>("Label").text);
        Play.Run("click ResumeBtn");
        Assert.False(Play.Active("Pause"));
        Assert.Equal(1, Time.timeScale);

        // Replay restarts the game with time running and the tutorial active at state 1.
        Play.Run("click PauseBtn", "click ReplayBtn", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(TutorialController.instance.TutorialActive);
        Assert.Equal(1, TutorialController.instance.stateTutorial);
        Play.Run("click PauseBtn", "click MenuBtn");
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void TestSceneStartsAndRuns()
    {
        string output = Play.Start("Test", Play.Profile(), "wait 0.1", "back");
        Assert.Contains("scene: Test", output);
        Assert.True(Play.Get<Test>("Test").enabled);
    }

    [Fact]
    public void XMLParserReadsListsIndicesAttributesAndMissingKeys()
    {
        // Paths step through name>index>child, @x reads an attribute, _text reads the text and
        // _name reads the node name, and a missing child returns null.
        XMLNode root = new XMLParser().Parse("<a x=\"1\"><b>one</b><b>two</b></a>");
        Assert.Equal("1", root.GetValue("a>0>@x"));
        Assert.Equal(2, root.GetNodeList("a>0>b").Count);
        Assert.Equal("two", root.GetValue("a>0>b>1>_text"));
        Assert.Equal("b", root.GetNode("a>0>b>0").GetValue("_name"));
        Assert.Null(root.GetValue("a>0>c"));
        // An unknown localization key comes back as itself.
        Assert.Equal("missing", Localization.getText("missing"));
    }
}
