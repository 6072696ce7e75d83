/*
 * Covers the main menu, the story list, the top bar, stamina recovery and the test mode through
 * Play scripts, reading the printed output and the saved player data. Several tests reuse one
 * Play, editing the save or the PlayerPrefs file between runs, so each login starts from what the
 * last run and edit left.
 */
using System;
using System.IO;
using System.Linq;
using LitJson;
using Xunit;

public class MenuTests
{
    [Fact]
    public void IdleVideosLoopAndATouchPlaysItsVideoThenReturns()
    {
        var play = new Play();
        string output = play.Run(Play.Concat(Play.Tutorial, new[] { "wait 3", "call Panel_NewMainMenu.OnClick_TouchFace",
            "call Panel_NewMainMenu.OnClick_TouchHand", "wait 4" }));
        // Drops what printed before the menu opened; if ShowIntroduce 29 never appears, IndexOf
        // gives -1 and Substring throws, failing the test.
        string menu = output.Substring(output.IndexOf("ShowIntroduce 29"));
        Assert.True(menu.IndexOf("Load Idle/Girl1/idle_5102_0.mp4") < menu.IndexOf("Load Idle/Girl1/idle_5102_1.mp4"));
        // From the face touch on: its clip loads from the data folder by a file URL, the hand
        // touch straight after loads no clip of its own, and an idle clip loads again after the
        // touch clip.
        string touch = menu.Substring(menu.IndexOf("> call Panel_NewMainMenu.OnClick_TouchFace"));
        Assert.Contains("Load file://" + play.DataFolder + "/Touch/Girl1/touch_5102_0.mp4 : READY", touch);
        Assert.DoesNotContain("touch_5102_1.mp4", touch);
        Assert.Contains("Load Idle/Girl1/", touch.Substring(touch.IndexOf("touch_5102_0.mp4")));
    }

    [Fact]
    public void StoryListReplaysABoughtStoryAndRefusesWithoutMoney()
    {
        var play = new Play();
        // Left before its covers have loaded, the list loads the rest when it is opened again.
        string output = play.Run(Play.Concat(Play.Tutorial, new[] { "call Panel_NewMainMenu.OnClick_MovieList", "call Panel_MovieList.HideAndClose",
            "wait 1", "call Panel_NewMainMenu.OnClick_MovieList", "wait 2", "call Pfb_Movie_Thumbnail.1.OnClick_Buy", "call Panel_PopUp.OnClick_OK", "wait 1",
            "call Pfb_Movie_Thumbnail.4.OnClick_Buy", "call Panel_PopUp.OnClick_OK", "wait 1",
            "call Pfb_Movie_Thumbnail.1.OnClick_Play", "wait 5", "show" }));
        // Buying thumbnail 1 took 10 of the starting 100 and set the video at index 1 to state 2;
        // the refused buy of thumbnail 4 changed neither money nor states.
        Assert.Equal(90, (int)play.Character["money"]);
        Assert.Equal(new[] { 1, 2, 1, 1, 1 }, play.Saved.playerVideo.Select(v => v.State));
        Assert.Contains("Warning: 金币不足！", output);
        Assert.Contains("OnClick_Play 101", output);
        Assert.Contains("LoadIcon " + play.DataFolder + "/Story/Stage0/104.jpg", output);
        string shown = output.Split("> show").Last();
        Assert.Contains("[Panel_MovieList]", shown);
        Assert.Contains("text_money: 90", shown);
    }

    [Fact]
    public void TopBarGoesBackOpensTheShopAndShowsInfo()
    {
        var play = new Play();
        string output = play.Run(Play.Concat(Play.Tutorial, new[] { "call Panel_NewMainMenu.OnClick_Bag", "wait 1",
            "call Obj_TopBar.OnClick_Back", "wait 1", "show", "call Obj_TopBar.OnClick_GoToShop 0", "wait 1", "show",
            "call Obj_TopBar.OnDown_ShowInfo 1" }));
        string[] shows = output.Split("> show");
        Assert.Contains("[Panel_NewMainMenu]", shows[1]);
        Assert.DoesNotContain("[Panel_NewBag]", shows[1]);
        Assert.Contains("[Panel_Shop]", shows[2]);
        Assert.Contains("text_itemName: Rose", shows[2]);
        // The info press is checked only through PlayerPrefs: the file must hold quan2 as the
        // string 9.
        Assert.Equal("9", (string)JsonMapper.ToObject(File.ReadAllText(play.PlayerPrefsFile))["quan2"]);
    }

    [Fact]
    public void StaminaComesBackWithTimeAwayRoundedToATenthOfAnHourAndCapped()
    {
        var play = new Play();
        play.Run(Play.Concat(Play.Login, new[] { "quit" }));
        play.EditSaved(d => { d.tili = 50; d.stamina = 40; d.playerUpdateTime = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); });
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        // Overwrites the whole prefs file, leaving currentTime, in seconds, as its only key: 5400
        // s, 1.5 h, before now.
        File.WriteAllText(play.PlayerPrefsFile, "{\"currentTime\":\"" + (now - 5400) + "\"}");
        play.Run(Play.Login);
        // 1.5 h gives 15 to both, a rate of 10 per hour: tili 50 to 65, stamina 40 to 55.
        Assert.Equal(65, play.Saved.tili);
        Assert.Equal(55, play.Saved.stamina);
        // 2000 s is 0.56 h, rounded to 0.6, adding 6 (65 to 71); 170 s is 0.05 h, rounded to 0.0,
        // adding nothing.
        play.Run(Play.Concat(Play.Login, new[] { "call Main.addLoginAutoTiLi 2000", "wait 1", "call Main.addLoginAutoTiLi 170", "wait 1" }));
        Assert.Equal(71, play.Saved.tili);
        // One grant per 360 s of play.
        play.Run(Play.Concat(Play.Login, new[] { "wait 730" }));
        // 730 s holds two whole 360 s periods, adding 2: tili 71 to 73, and stamina 55 plus 6 from
        // the 2000 s grant plus 2 is 63.
        Assert.Equal(73, play.Saved.tili);
        Assert.Equal(63, play.Saved.stamina);
        play.Run(Play.Concat(Play.Login, new[] { "call Main.addLoginAutoTiLi 36000", "wait 1" }));
        // 36000 s is 10 h, worth 100, but both stop at 100.
        Assert.Equal(100, play.Saved.tili);
        Assert.Equal(100, play.Saved.stamina);
    }

    [Fact]
    public void DailyRefillFillsTiliAndStaminaOnANewDay()
    {
        var play = new Play();
        play.Run(Play.Concat(Play.Login, new[] { "quit" }));
        // A playerUpdateTime a day back makes this login a new day, which sets both to 100.
        play.EditSaved(d => { d.tili = 30; d.stamina = 20; d.playerUpdateTime = DateTimeOffset.UtcNow.AddDays(-1).ToUnixTimeMilliseconds(); });
        play.Run(Play.Login);
        Assert.Equal(100, play.Saved.tili);
        Assert.Equal(100, play.Saved.stamina);
    }

    [Fact]
    public void TestModeShowsTheGirlsButtonsAndPlaysTheirStories()
    {
        var play = new Play();
        string output = play.Run(Play.Concat(new[] { "set Main.testGameType GAMETYPE_TEST_MOVE" }, Play.ToFirstStory,
            new[] { "wait 1", "call Panel_NewMainMenu.ClickYuJie", "wait 5", "show" }));
        // With the test game type set before the first story, the YuJie click plays movie 153 and
        // marks that girl's first test story as played.
        Assert.Contains("InitPlayMovie 153", output);
        Assert.True(play.Saved.testPlayerSotryVideoData[1][0].isPlay);
        Assert.Contains("textGirlVideoTime1: 5:", output.Split("> show").Last());
        // A girl whose stories have all been played has none to open.
        play.EditSaved(d => d.testPlayerSotryVideoData[1].ForEach(v => { v.isPlay = true; v.unLockTime = 0; }));
        output = play.Run(Play.Concat(new[] { "set Main.testGameType GAMETYPE_TEST_MOVE" }, Play.Login,
            new[] { "wait 1", "call Panel_NewMainMenu.ClickYuJie", "wait 1" }));
        Assert.Contains("Warning: 解锁时间未到，暂时无法观看！", output);
        Assert.DoesNotContain("InitPlayMovie", output.Substring(output.IndexOf("ClickYuJie")));
    }
}
