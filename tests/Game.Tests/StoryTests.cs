/*
 * Checks stories: start-up fetches the first three story videos in order, the tutorial runs
 * through its steps to progress 10000, and a story's dialog can be shown, paused, resumed and
 * closed with its progress and played flag saved.
 */
using System.IO;
using System.Linq;
using Xunit;

public class StoryTests
{
    [Fact]
    public void StartUpPrefetchesTheFirstStoriesOneAfterAnother()
    {
        var play = new Play();
        string output = play.Run("wait 2");
        foreach (var file in new[] { "Story/Stage0/100.mp4", "Story/Stage1/153.mp4", "Story/Stage2/190.mp4" })
            Assert.True(File.Exists(Path.Combine(play.DataFolder, file)), file);
        // Compares where the two download-finished log lines appear, so 153.mp4 must finish before
        // 190.mp4.
        Assert.True(output.IndexOf("153.mp4已下载完毕") < output.IndexOf("190.mp4已下载完毕"));
        Assert.Contains("下载完成需要", output);
    }

    [Fact]
    public void TutorialRunsFromStepZeroToTheEnd()
    {
        var play = new Play();
        string output = play.Run(Play.Concat(Play.Tutorial, new[] { "show" }));
        PlayerData saved = play.Saved;
        Assert.Equal(10000, saved.gameProgress);
        Assert.Equal(new[] { 100, 101, 102, 103, 104 }, saved.playerVideo.Select(v => v.videoName));
        // Each step is matched with its newline so that step 1, for example, cannot be satisfied
        // by the line for step 13.
        Assert.All(new[] { 0, 3, 5, 7, 9, 13, 29 }, step => Assert.Contains("ShowIntroduce " + step + "\n", output));
        Assert.Contains("InitPlayMovie 108", output);
        Assert.Contains("InitPlayMovie 112", output);
        Assert.True(File.Exists(Path.Combine(play.DataFolder, "Touch/Girl1/touch_5102_0.mp4")));
        Assert.DoesNotContain("[Panel_Introduce]", output.Split("> show").Last());
    }

    [Fact]
    public void StoryShowsItsLinesPausesResumesAndCloses()
    {
        var play = new Play();
        string output = play.Run(Play.Concat(Play.ToFirstStory, new[] { "click obj_btn3", "wait 1.2", "show",
            "call Panel_Movie.OnClick_StopMov", "wait 10", "show", "call Panel_Movie.OnClick_PlayMov", "wait 1", "call Panel_Movie.OnClick_CloseMov", "wait 1" }));
        string[] shows = output.Split("> show");
        Assert.Contains("text_dialog0: Good morning.", shows[1]);
        Assert.Contains("[Panel_Movie]", shows[2]);
        Assert.Contains("ShowDialog1：Morning, how are you?", output);
        // Progress 15 and a single played video are what the save holds after the story is closed.
        Assert.Equal(15, play.Saved.gameProgress);
        Assert.True(play.Saved.playerVideo.Single().isPlayed);
    }
}
