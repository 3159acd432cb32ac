/*
 * Checks window rules in the Game scene: one window is open at a time, a click dismisses a
 * message, back closes Pause or the open window before it opens Pause, and zoom toggles the camera
 * and the GUI.
 */
using UnityEngine;
using Xunit;

public class WindowTests
{
    [Fact]
    public void OneWindowIsOpenAtATimeAndAClickClosesAMessage()
    {
        // With the Shop open, BuildBtn does not open BuildWindow.
        Play.Start("Game", Play.City(Play.Today), "wait 1", "click ShopBtn", "click BuildBtn");
        Assert.True(Play.Active("Shop"));
        Assert.False(Play.Active("BuildWindow"));
        Play.Run("click Building1", "wait 0.1");
        Assert.True(Play.Active("Shop"));
        Assert.False(Play.Active("BuildingInfo"));
        // Back closes the Shop, and then ShopBtn replaces the open BuildingInfo with the Shop.
        Play.Run("back", "click Building1", "click ShopBtn");
        Assert.True(Play.Active("Shop"));
        Assert.False(Play.Active("BuildingInfo"));
        Play.Run("back", "click BuildBtn", "click Card13");
        Assert.True(Play.Active("NotResWindow"));
        Assert.False(Play.Active("BuildWindow"));
        // Clicking BuildingInfo closes it and leaves no active window.
        Play.Run("click NotResWindow", "click Building1", "click BuildingInfo");
        Assert.False(Play.Active("BuildingInfo"));
        Assert.Null(WindowsController.instance.activeWindow);
    }

    [Fact]
    public void BackClosesPauseOrTheWindowElseOpensPause()
    {
        // Back with no window open opens Pause and stops time.
        Play.Start("Game", Play.City(Play.Today), "wait 1", "back", "wait 0.1");
        Assert.True(Play.Active("Pause"));
        Assert.Equal(0, Time.timeScale);
        Play.Run("back");
        Assert.False(Play.Active("Pause"));
        Assert.Equal(1, Time.timeScale);
        Assert.True(Play.Active("PauseBtn"));
        // Back with a window open, or while zoomed out, closes the window or zooms back in, and
        // does not pause.
        Play.Run("click BuildBtn", "back");
        Assert.False(Play.Active("BuildWindow"));
        Assert.False(Play.Active("Pause"));
        Play.Run("click Zoom-", "back");
        Assert.False(Game.instance.zoom);
        Assert.False(Play.Active("Pause"));
    }

    [Fact]
    public void ZoomOutShowsTheMapWithoutTheGuiAndZoomInBringsThemBack()
    {
        Play.Start("Game", Play.City(Play.Today), "wait 1", "click Zoom-");
        Assert.True(Game.instance.zoom);
        // Zooming out sets the camera size to 8.64 and hides the buttons and the character.
        Assert.Equal(8.64f, Camera.main.orthographicSize, 3);
        Assert.False(Play.Active("Buttons"));
        Assert.False(Play.Get<Renderer>("Char").enabled);
        // ZoomIn restores size 5 and the starting camera x of 15.36.
        Play.Run("click ZoomIn");
        Assert.Equal(5, Camera.main.orthographicSize);
        Assert.Equal(15.36f, Camera.main.transform.position.x, 3);
        Assert.True(Play.Active("Buttons"));
        Assert.True(Play.Get<Renderer>("Char").enabled);
        // When the view is not zoomed out, ZoomIn leaves a changed camera size alone.
        Camera.main.orthographicSize = 4;
        Play.Run("click ZoomIn");
        Assert.Equal(4, Camera.main.orthographicSize);
    }
}
