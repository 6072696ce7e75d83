/*
 * Checks start-up and login: the title video comes before the login panel, a new player gets
 * default character values and the first tutorial step, a returning player is loaded from the
 * server with saved progress, and an empty user name is refused.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartUpPlaysTheTitleVideoThenShowsTheLogin()
    {
        var play = new Play();
        // With one second waited the movie panel is up and the login is not; after three more
        // seconds the two have swapped.
        string output = play.Run("wait 1", "show", "wait 3", "show");
        Assert.Contains("Read Data Finished!", output);
        string[] shows = output.Split("> show");
        Assert.Contains("[Panel_Movie]", shows[1]);
        Assert.DoesNotContain("[Panel_Login]", shows[1]);
        Assert.Contains("[Panel_Login]", shows[2]);
        Assert.DoesNotContain("[Panel_Movie]", shows[2]);
    }

    [Fact]
    public void NewPlayerGetsACharacterAndTheFirstTutorialStep()
    {
        var play = new Play();
        string output = play.Run(Play.Login.Concat(new[] { "show" }).ToArray());
        Assert.Equal(100, (int)play.Character["money"]);
        Assert.StartsWith("Name", (string)play.Character["nickname"]);
        PlayerData saved = play.Saved;
        Assert.Equal(0, saved.gameProgress);
        Assert.Equal(100, saved.tili);
        Assert.Equal(-1, saved.playerSign.signID);
        string shown = output.Split("> show")[1];
        Assert.Contains("[Panel_NewMainMenu]", shown);
        Assert.Contains("[Panel_Introduce]", shown);
        Assert.Contains("ShowIntroduce 0", output);
        // A request's header carries its time in epoch milliseconds.
        long sent = long.Parse(Regex.Match(output, "\"cmd\":2003,\"uid\":\\d+,\"time\":(\\d+)").Groups[1].Value);
        // The window runs from five minutes before the check up to now, so a stale or future
        // timestamp fails.
        Assert.InRange(sent, DateTimeOffset.UtcNow.AddMinutes(-5).ToUnixTimeMilliseconds(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
    }

    [Fact]
    public void ReturningPlayerGetsTheSavedCharacterAndProgressBack()
    {
        var play = new Play();
        play.Run(Play.Concat(Play.ToFirstStory, new[] { "click obj_btn3", "wait 5", "quit" }));
        long id = (long)play.Character["id"];
        string output = play.Run(Play.Concat(Play.Login, new[] { "show" }));
        Assert.Contains("\"cmd\":2000", output);
        // The trailing comma limits the check to command 2001 itself, not longer numbers that
        // begin with it.
        Assert.DoesNotContain("\"cmd\":2001,", output);
        Assert.Contains("\"id\":" + id, output);
        // The newline stops a longer step number such as 30 from matching; step 3 comes from the
        // progress saved by the first run.
        Assert.Contains("ShowIntroduce 3\n", output);
        Assert.Contains("[Panel_Introduce]", output.Split("> show")[1]);
    }

    [Fact]
    public void RefusedLoginShowsTheServersReasonAndLoadsNoCharacter()
    {
        // No command 2000 request is sent, which the returning-player test sees when a saved
        // character is loaded.
        var play = new Play { User = "" };
        string output = play.Run(Play.Login.Concat(new[] { "show" }).ToArray());
        Assert.Contains("Warning: user name is empty", output);
        Assert.Null(play.Character);
        Assert.DoesNotContain("\"cmd\":2000", output);
    }
}
