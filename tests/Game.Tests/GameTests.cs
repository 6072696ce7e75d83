/*
 * Plays each mini-game through Play scripts made of shared prefixes and the test's own commands,
 * then checks the printed output, the saved player data and the character record. Output is cut at
 * each "> show", so each piece holds what one show printed; the refill test reruns after editing
 * the save, starting from what the earlier run left.
 */
using System.IO;
using System.Linq;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Shared middle of the scripts: let the menu settle, open the game list, and give it two
    /// seconds.
    /// </summary>
    static string[] OpenGames = { "wait 2", "call Panel_NewMainMenu.OnClick_GameList", "wait 2" };

    [Theory]
    [InlineData("StartGame_One", "finger", "call Panel_GameVideoPlay.ClickJD", "call Panel_GameVideoPlay.Confirm_JDSTBu")]
    [InlineData("StartGame_Second", "coin", "call Panel_GameVideoPlay.ClickFan", "call Panel_GameVideoPlay.Confirm_Coin")]
    [InlineData("StartGame_Third", "dice", "call Panel_GameVideoPlay.ClickDice 3", "call Panel_GameVideoPlay.Confirm_Dice")]
    public void GameDownloadsItsVideosThenPlaysARoundForStamina(string start, string folder, string pick, string confirm)
    {
        var play = new Play();
        // The game is started twice, with a popup confirmation and a 15-second wait between; the
        // asserts expect the video on disk and the second start to reach Panel_GameVideoPlay.
        string output = play.Run(Play.Concat(Play.Tutorial, OpenGames, new[] { "call Panel_Game." + start, "call Panel_PopUp.OnClick_OK",
            "wait 15", "call Panel_Game." + start, "wait 4", pick, confirm, "wait 10", "show", "call Panel_GameVideoPlay.PlayReturn", "wait 2", "show" }));
        Assert.True(File.Exists(Path.Combine(play.DataFolder, "game", folder, "start.mp4")));
        // Everything before the first show lands in shows[0], so shows[1] is the first show's
        // print and shows[2] the second's.
        string[] shows = output.Split("> show");
        Assert.Contains("[Panel_GameVideoPlay]", shows[1]);
        Assert.Contains("[Panel_Game]", shows[2]);
        bool won = shows[1].Contains("text_Title: 获胜");
        // Money starts at 100: a win must leave 120, anything else 100; stamina stays 100 after a
        // draw and drops to 90 otherwise, so a lost or won round costs 10.
        Assert.Equal(won ? 120 : 100, (int)play.Character["money"]);
        Assert.Equal(shows[1].Contains("text_Title: 平局") ? 100 : 90, play.Saved.stamina);
    }

    [Fact]
    public void OutOfStaminaTheDiamondRefillFillsIt()
    {
        var play = new Play();
        play.Run(Play.Concat(Play.Tutorial, OpenGames, new[] { "call Panel_Game.StartGame_One", "call Panel_PopUp.OnClick_OK", "wait 15", "quit" }));
        // playerUpdateTime set to now keeps the next login from counting as a new day, which would
        // refill stamina.
        play.EditSaved(d => { d.stamina = 5; d.diamond = 50; d.playerUpdateTime = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); });
        string output = play.Run(Play.Concat(Play.Login, OpenGames, new[] { "call Panel_Game.StartGame_One", "wait 1", "show",
            "call Panel_PopUp.OnClick_OK", "wait 1" }));
        Assert.Contains("text_title: 精力不足", output.Split("> show")[1]);
        Assert.Contains("是否花费20钻石补满精力", output.Split("> show")[1]);
        Assert.Equal(100, play.Saved.stamina);
        Assert.Equal(30, play.Saved.diamond);
        // The second refill costs 40: the prompt says so, and 30 diamonds are refused.
        play.EditSaved(d => { d.stamina = 5; d.playerUpdateTime = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); });
        output = play.Run(Play.Concat(Play.Login, OpenGames, new[] { "call Panel_Game.StartGame_One", "wait 1", "show",
            "call Panel_PopUp.OnClick_OK", "wait 1" }));
        Assert.Contains("是否花费40钻石补满精力", output.Split("> show")[1]);
        Assert.Contains("Warning: 钻石不足！", output);
        Assert.Equal(5, play.Saved.stamina);
        Assert.Equal(30, play.Saved.diamond);
    }
}
