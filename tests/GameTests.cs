/*
 * Drives the Game scene through Play with a saved city profile and checks the map layout, building
 * placement, coin income, levelling, saving and the daily bonus against the resulting engine
 * state. Each test starts the scene from a fresh temp profile made by Play.City, advances time or
 * clicks by command strings, then reads components by object name. Engine state is static, so
 * these tests depend on Play's assembly setting that runs them one at a time.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void MapLaysOutChunksOfTilesWithRoadsThenHidesTheLoadingCover()
    {
        Play.Start("Game", Play.City(Play.Today), "wait 0.5");
        // There are 16 grids of 36 tiles each, 576 tiles in all, and passing true also counts
        // tiles on inactive objects.
        for (int g = 0; g < 16; g++)
            Assert.Equal(36, GameObject.Find("Grid" + g).GetComponentsInChildren<tileScript>(true).Length);
        Vector3 grid0 = GameObject.Find("Grid0").transform.position;
        // Neighbouring grids sit diagonally: Grid1 is 3.84 right and 1.92 down of Grid0, and Grid4
        // is 3.84 right and 1.92 up, so grid numbers step along two diagonals.
        Assert.Equal(new Vector3(3.84f, -1.92f, 0) + grid0, GameObject.Find("Grid1").transform.position);
        Assert.Equal(new Vector3(3.84f, 1.92f, 0) + grid0, GameObject.Find("Grid4").transform.position);
        // Tile names read tile<grid>_<index>, and these three tiles pin one tile to each road
        // sprite.
        Assert.Equal("road1", Play.Get<SpriteRenderer>("tile8_5").sprite.name);
        Assert.Equal("road2", Play.Get<SpriteRenderer>("tile14_30").sprite.name);
        Assert.Equal("road3", Play.Get<SpriteRenderer>("tile10_0").sprite.name);
        // These two neighbouring tiles pin which one has buildFlag set after loading.
        Assert.True(Play.Get<tileScript>("tile2_12").buildFlag);
        Assert.False(Play.Get<tileScript>("tile2_13").buildFlag);
        // After half a second the loading cover's sprite, collider and label renderer are all off,
        // while the label keeps its text.
        Assert.False(Play.Get<SpriteRenderer>("Loading").enabled);
        Assert.False(Play.Get<BoxCollider2D>("Loading").enabled);
        Assert.False(Play.Get<MeshRenderer>("LoadingLabel").enabled);
        Assert.Equal("Loading...", Play.Get<MLabel>("LoadingLabel").text);
        // The camera starts at x 15.36, which is four grid steps of 3.84.
        Assert.Equal(15.36f, Camera.main.transform.position.x, 3);
    }

    [Fact]
    public void ACardPlacesItsBuildingOnAFreeTileOnly()
    {
        // The one-second wait lets the map finish loading before BuildBtn is clicked.
        Play.Start("Game", Play.City(Play.Today), "wait 1", "click BuildBtn");
        Assert.True(Play.Active("BuildWindow"));
        Play.Run("click Card1");
        Assert.True(Game.instance.buildFlag);
        Assert.False(Play.Active("BuildWindow"));
        // After a card is chosen, tile5_2 is tinted light green, while tile5_1, which holds the
        // profile's Building1, and tile9_0 are tinted translucent red.
        Assert.Equal(new Color(0.6f, 1, 0.6f), Play.Get<Renderer>("tile5_2").material.color);
        Assert.Equal(new Color(1, 0, 0, 0.75f), Play.Get<Renderer>("tile5_1").material.color);
        Assert.Equal(new Color(1, 0, 0, 0.75f), Play.Get<Renderer>("tile9_0").material.color);

        // Clicks on red tiles place nothing.
        Play.Run("click tile5_1", "click tile9_0");
        Assert.Null(GameObject.Find("Building2"));
        string output = Play.Run("click tile5_2");
        Assert.Contains("sound: postroika_domika", output);
        Assert.Equal(Play.Get<Transform>("tile5_2").position, GameObject.Find("Building2").transform.position);
        Assert.Equal("build1", Play.Get<SpriteRenderer>("Building2").sprite.name);
        // Money drops from 400 to 350 and exp rises from 110 to 115, so Card1 costs 50 and gives 5
        // exp. The building is named Building2 because the profile already counts one building.
        Assert.Equal(350, BCS.instance.money);
        Assert.Equal(115, BCS.instance.exp);
        Assert.True(Play.Get<tileScript>("tile5_2").buildFlag);
        Assert.False(Game.instance.buildFlag);
        // Placing a building ends build mode and resets the tile tint to white.
        Assert.Equal(Color.white, Play.Get<Renderer>("tile5_2").material.color);

        // Card13 opens NotResWindow instead of starting build mode.
        Play.Run("click BuildBtn", "click Card13");
        Assert.True(Play.Active("NotResWindow"));
        Assert.False(Game.instance.buildFlag);
        // Card3 is blocked at level 2, so clicking it keeps BuildWindow open and starts no build
        // mode.
        Play.Run("click NotResWindow", "click BuildBtn", "click TabBtn3", "click Card3");
        Assert.False(Play.Active("NotResWindow"));
        Assert.True(Play.Active("BuildWindow"));
        Assert.False(Game.instance.buildFlag);
    }

    [Fact]
    public void ABuildingShowsACoinEachPeriodThatPaysItsIncome()
    {
        string prefs = Play.City(Play.Today);
        // Building1 has an income of 10, and its coin appears between 9.9 and 10.1 seconds, so the
        // period is about ten seconds.
        Play.Start("Game", prefs, "wait 9.9");
        Assert.Null(GameObject.Find("CoinBuilding1"));
        Play.Run("wait 0.2", "click CoinBuilding1");
        // Collecting the coin adds the income, 400 + 10 = 410, and writes the new amount into the
        // profile JSON at once.
        Assert.Equal(410, BCS.instance.money);
        Assert.Contains("\"money\":410", MApplication.instance.profile.playerJSON);
        Assert.Null(GameObject.Find("CoinBuilding1"));
        Play.Run("wait 9.9");
        Assert.Null(GameObject.Find("CoinBuilding1"));
        // The second coin appears after the next period, and clicking the building instead of the
        // coin opens BuildingInfo and leaves the coin in place.
        Play.Run("wait 0.2", "click Building1");
        Assert.NotNull(GameObject.Find("CoinBuilding1"));
        Assert.True(Play.Active("BuildingInfo"));
    }

    [Fact]
    public void EnoughExpRaisesTheLevelAndShowsTheUnlockedBuildings()
    {
        Play.Start("Game", Play.City(Play.Today), "wait 1.1");
        // At 195 exp, Card1's 5 exp reaches 200, the level-3 threshold.
        BCS.instance.exp = 195;
        Play.Run("click BuildBtn", "click Card1", "click tile5_2");
        Assert.Equal(3, LevelController.instance.level);
        Assert.True(Play.Active("LevelUp"));
        Assert.Equal("3", Play.Get<MLabel>("LevelLabel").text);
        // The LevelUp window lists the buildings unlocked at the new level.
        Assert.Equal("build6", Play.Get<SpriteRenderer>("Unlock1").sprite.name);
        Assert.Equal("build9", Play.Get<SpriteRenderer>("Unlock3").sprite.name);
        // At level 3 Card7 is open, while Card3 stays blocked.
        Assert.False(Play.Get<BuyCardScript>("Card7").blockState);
        Assert.True(Play.Get<BuyCardScript>("Card3").blockState);
        Play.Run("click LevelUp");
        Assert.False(Play.Active("LevelUp"));
    }

    [Fact]
    public void UpdateLevelRaisesAtEachThresholdAndNeverLowers()
    {
        Play.Start("Game", Play.City(Play.Today), "wait 1.1");
        // The thresholds are 100 for level 2, 200 for 3, 300 for 4, 500 for 5, 700 for 6 and 1000
        // for 7. At 5000 exp the level is still 7, so 7 is the highest level.
        int[] exps = { 99, 100, 199, 200, 300, 499, 500, 700, 999, 1000, 5000 };
        int[] levels = { 1, 2, 2, 3, 4, 4, 5, 6, 6, 7, 7 };
        for (int i = 0; i < exps.Length; i++)
        {
            // _level is reset to 1 before each case because UpdateLevel never lowers the level, so
            // each exp value is checked from a clean start.
            LevelController.instance._level = 1;
            BCS.instance.exp = exps[i];
            LevelController.instance.UpdateLevel();
            Assert.Equal(levels[i], LevelController.instance.level);
        }
        // Dropping exp to 100 after reaching level 7 keeps level 7.
        BCS.instance.exp = 100;
        LevelController.instance.UpdateLevel();
        Assert.Equal(7, LevelController.instance.level);
    }

    [Fact]
    public void EachLevelUnblocksItsCardsAndTheWindowShowsTheHighest()
    {
        Play.Start("Game", Play.City(Play.Today), "wait 1.1");
        // Setting the level refreshes the cards: at level 5 Cards 1 to 14 are open, and Cards 15
        // to 17 stay blocked and are drawn at half alpha.
        LevelController.instance.level = 5;
        foreach (int card in new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14 })
            Assert.False(Play.Get<BuyCardScript>("Card" + card).blockState);
        foreach (int card in new int[] { 15, 16, 17 })
            Assert.True(Play.Get<BuyCardScript>("Card" + card).blockState);
        Assert.Equal(0.5f, Play.Get<SpriteRenderer>("Card15").color.a);
        Assert.Equal("build12", Play.Get<SpriteRenderer>("Unlock1").sprite.name);
        Assert.Equal("build14", Play.Get<SpriteRenderer>("Unlock2").sprite.name);
        // With only two unlocked buildings, the third unlock slot is hidden.
        Assert.False(Play.Active("Unlock3"));
    }

    [Fact]
    public void TheCityIsSavedAndResumed()
    {
        string prefs = Play.City(Play.Today);
        // The first session builds Card2 on tile5_2 into the prefs file, and the second Start
        // resumes from that same file.
        Play.Start("Game", prefs, "wait 1", "click BuildBtn", "click TabBtn2", "click Card2", "click tile5_2");
        Play.Start("Game", prefs, "wait 0.4");
        Assert.Equal("build2", Play.Get<SpriteRenderer>("Building2").sprite.name);
        // Money falls from 400 to 300 and exp rises from 110 to 120, so Card2 costs 100 and gives
        // 10 exp.
        Assert.Equal(300, BCS.instance.money);
        Assert.Equal(120, BCS.instance.exp);
        Assert.Equal(2, LevelController.instance.level);
        Assert.False(Play.Get<tileScript>("tile5_2").buildFlag);
        // The resumed tile reports buildFlag false, yet a second placement on it is refused:
        // Building3 is not created and no money is charged.
        Play.Run("wait 0.2", "click BuildBtn", "click Card1", "click tile5_2");
        Assert.True(Play.Get<tileScript>("tile5_2").buildFlag);
        Assert.Null(GameObject.Find("Building3"));
        Assert.Equal(300, BCS.instance.money);
    }

    [Fact]
    public void TheDailyBonusIsPaidOnceADay()
    {
        string prefs = Play.City("");
        Play.Start("Game", prefs, "wait 0.1");
        // A profile whose date is not today is paid the bonus, 400 becoming 900, and its date is
        // set to today.
        Assert.Equal(900, BCS.instance.money);
        Assert.True(Play.Active("DayBonus"));
        Assert.Equal(Play.Today, MApplication.instance.profile.date);
        Play.Run("click DayBonus");
        Assert.False(Play.Active("DayBonus"));
        // Restarting with the same file finds today's date, so nothing is paid a second time.
        Play.Start("Game", prefs, "wait 0.1");
        Assert.Equal(900, BCS.instance.money);
        Assert.False(Play.Active("DayBonus"));
    }
}
