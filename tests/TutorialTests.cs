/*
 * Walks the tutorial through its 27 states, checking after each step the state number, the text
 * shown and which single control is highlighted, and then checks the rewards at the end. A second
 * test checks that clicks the tutorial is not waiting for change nothing.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    // Each state's awaited click, the control it lights (or "-") and the key of its text (or "-").
    private static readonly string[] steps = {
        "-", "BuildBtn", "TutorialStart", "BuildBtn", "Card1", "-", "Card1", "-", "choose",
        "tile5_1", "BuildBtn", "TutorialStep1", "BuildBtn", "TabBtn2", "-", "TabBtn2", "Card2", "-",
        "Card2", "-", "choose", "tile5_2", "Indicator3", "TutorialStep2", "Infobox", "BuildBtn", "TutorialStep3",
        "BuildBtn", "TabBtn5", "-", "TabBtn5", "Card5", "-", "Card5", "-", "-",
        "tile5_3", "-", "TutorialStep4", "Infobox", "BuildBtn", "-", "BuildBtn", "TabBtn3", "-",
        "TabBtn3", "Card3", "-", "Card3", "-", "-", "tile5_4", "BuildBtn", "TutorialStep5",
        "BuildBtn", "TabBtn4", "-", "TabBtn4", "Card4", "-", "Card4", "-", "-",
        "tile5_5", "Indicator1", "TutorialStep6", "Infobox", "BuildBtn", "TutorialStep7", "BuildBtn", "TabBtn1", "-",
        "TabBtn1", "Card7", "-", "Card7", "-", "-", "tile5_6", "-", "TutorialStep8" };

    /// <summary>
    /// These controls are checked at every state: only the lit one has its highlight enabled, and
    /// all the others are off and white.
    /// </summary>
    private static readonly string[] controls = {
        "BuildBtn", "Card1", "Card2", "Card3", "Card4", "Card5", "Card7", "Indicator1", "Indicator2",
        "Indicator3", "TabBtn1", "TabBtn2", "TabBtn3", "TabBtn4", "TabBtn5", "TabBtn6" };

    [Fact]
    public void TheTutorialPlaysThroughFromOneTo27()
    {
        Play.Start("Game", Play.Profile(), "wait 1");
        Assert.Equal("Mayor", Play.Get<MLabel>("CharName").text);
        for (int state = 1; state <= 27; state++)
        {
            // State n reads entries 3n-3 to 3n-1. For state 2 this gives click BuildBtn, light
            // Card1, and no text key.
            string click = steps[state * 3 - 3], lit = steps[state * 3 - 2], key = steps[state * 3 - 1];
            // A "-" click means the state is reached with no click, as state 1 is when the scene
            // starts.
            if (click != "-")
                Play.Run("click " + click);
            Assert.Equal(state, TutorialController.instance.stateTutorial);
            if (key != "-")
                Assert.Equal(Localization.getText(key), Play.Get<MLabel>("tutorialLabel").text);
            foreach (string control in controls)
            {
                ColorHighlight highlight = Play.Get<ColorHighlight>(control);
                Assert.Equal(control == lit, highlight.enabled);
                if (control != lit)
                    Assert.Equal(Color.white, highlight.renderer.material.color);
            }
        }
        // After the last state, a 0.4-second wait plays the win sound, ends the tutorial and saves
        // it as done, with level 2 reached, the starting cards open and Zoom- enabled.
        Assert.Contains("sound: win", Play.Run("wait 0.4"));
        Assert.False(TutorialController.instance.TutorialActive);
        Assert.Equal(1, MApplication.instance.profile.tutorial);
        Assert.Equal(2, LevelController.instance.level);
        foreach (int card in new int[] { 1, 2, 4, 5, 8, 13 })
            Assert.False(Play.Get<BuyCardScript>("Card" + card).blockState);
        Assert.True(Play.Get<BuyCardScript>("Card3").blockState);
        Assert.True(Play.Get<MButton>("Zoom-").enable);
    }

    [Fact]
    public void AControlTheTutorialDoesNotAwaitMovesNothing()
    {
        // At state 1 these clicks do nothing: the Shop does not open, the view does not zoom and
        // no building is placed.
        Play.Start("Game", Play.Profile(), "wait 1", "click Infobox", "click ShopBtn", "click Zoom-", "click tile5_1");
        Assert.Equal(1, TutorialController.instance.stateTutorial);
        Assert.False(Play.Active("Shop"));
        Assert.False(Game.instance.zoom);
        Assert.Null(GameObject.Find("Building1"));
        // Only BuildBtn moves the tutorial on to state 2. Clicks on TabBtn2, Card4 and Card13 are
        // ignored, so build mode does not start.
        Play.Run("click BuildBtn", "click TabBtn2", "click Card4", "click Card13");
        Assert.Equal(2, TutorialController.instance.stateTutorial);
        Assert.False(Game.instance.buildFlag);
        // During the tutorial, back neither opens Pause nor closes the build window.
        Play.Run("back");
        Assert.False(Play.Active("Pause"));
        Assert.True(Play.Active("BuildWindow"));
    }
}
