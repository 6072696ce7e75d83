/*
 * Checks the task mini-games: every game reached from the task tab runs from its guide to a
 * timed-out end, dragged items score or cost time, the finish button either wins or offers its
 * pack, and an empty tili can be refilled with diamonds at a rising price.
 */
using System;
using System.Linq;
using Xunit;

public class TaskTests
{
    /// <summary>
    /// Builds the command list that finishes the tutorial, opens the task panel, picks a girl's tab
    /// and starts the item at the given index.
    /// </summary>
    static string[] OpenTask(string tab, int item)
    {
        return Play.Concat(Play.Tutorial, new[] { "wait 2", "call Panel_NewMainMenu.OnClick_NewTask", "wait 2",
            "call Panel_NewTask." + tab, "wait 1", "call NewTaskItem." + item + ".Click", "wait 3" });
    }

    [Theory]
    [InlineData("TabGirl1", 0, "CutVegetable", "commerce")]
    [InlineData("TabGirl1", 1, "LearnPerformance", "commerce")]
    [InlineData("TabGirl0", 0, "CleanRoom", "charm")]
    [InlineData("TabGirl0", 1, "PackClothes", "charm")]
    [InlineData("TabGirl2", 0, "Reading", "knowledge")]
    [InlineData("TabGirl2", 1, "Flower", "knowledge")]
    public void TaskGameRunsFromItsGuideToTheEndAndPaysHalfWhenTimeRunsOut(string tab, int item, string game, string stat)
    {
        var play = new Play();
        string output = play.Run(Play.Concat(OpenTask(tab, item), new[] { "call TaskGuideScript.ClickGuide1",
            "call Panel_TaskGame_" + game + ".ClickGuide", "wait 50", "show", "call Panel_PopUpTask.ClickOk", "call Panel_PopUpTask.ClickOk", "wait 3", "show" }));
        string[] shows = output.Split("> show");
        Assert.Contains("[Panel_TaskGame_" + game + "]", shows[1]);
        Assert.Contains("text_Title: 任务失败", shows[1]);
        Assert.Contains("[Panel_NewTask]", shows[2]);
        PlayerData saved = play.Saved;
        // After the timeout, one task has taken tili from 100 down to 90.
        Assert.Equal(90, saved.tili);
        // A second tap before the server answers pays nothing more.
        Assert.Equal(105, (int)play.Character["money"]);
        // Reads the stat field named by the test case through reflection, so one assertion covers
        // commerce, charm and knowledge.
        Assert.Equal(1, (int)typeof(PlayerData).GetField(stat).GetValue(saved));
    }

    [Theory]
    [InlineData("TabGirl1", 0, "CutVegetable")]
    [InlineData("TabGirl0", 1, "PackClothes")]
    public void DroppingEachItemOnItsShadowScoresAndAWrongShadowCostsTwoSecondsAndTheRound(string tab, int item, string game)
    {
        // "drag ITEM =" drops the item on its own shadow and "drag ITEM !" on another one, as the player sees them.
        Func<string, Func<string, dynamic[]>, string> see = (command, scene) =>
        {
            if (!command.StartsWith("drag")) return command;
            string itemName = command.Split(' ')[1];
            // Picks the first DropMe that is an instantiated clone, judged by its own name or its
            // parent's, whose ReceiveName equals the item exactly when the command ends with "=",
            // so "=" finds the item's own shadow and "!" a different one.
            dynamic drop = scene(game + "DropMe").First(d => ((string)d.name + d.transform.parent.name).Contains("(Clone)")
                && ((string)d.ReceiveName == itemName) == command.EndsWith("="));
            dynamic slot = drop.transform.parent;
            while (!((string)slot.name).StartsWith("Drop")) slot = slot.parent;
            return "drag " + itemName + " " + slot.name + "/" + drop.name;
        };
        string output = new Play().RunSeeing(see, Play.Concat(OpenTask(tab, item), new[] { "call Panel_TaskGame_" + game + ".ClickGuide", "wait 5",
            "show", "drag tomato =", "drag pepper !", "wait 2", "show", "drag tomato =", "drag pepper =", "drag cabbage =", "wait 2", "show" }));
        string[] shows = output.Split("> show");
        Assert.Contains("text_Time: 39秒", shows[1]);
        // The wrong drop starts a new round and takes 2 s off the clock, which stops for its 1 s effect: 35 s where a
        // right drop leaves 36.
        Assert.Contains("初始化游戏任务", shows[1].Substring(shows[1].IndexOf("> drag pepper")));
        Assert.Contains("text_Time: 35秒", shows[2]);
        // The wrong drop restarted the round, so tomato is dropped again; with all three items
        // placed the round counts as one point out of ten.
        Assert.Contains("text_Score: 1/10", shows[3]);
        Assert.DoesNotContain("Exception", output);
        // No output line may begin with "! ".
        Assert.DoesNotContain("\n! ", output);
    }

    [Fact]
    public void FinishButtonWinsAtOnceWithTheFinishPackElseOffersIt()
    {
        var play = new Play();
        string output = play.Run(Play.Concat(OpenTask("TabGirl0", 0), new[] { "call Panel_TaskGame_CleanRoom.ClickGuide", "wait 5",
            "call Panel_TaskGame_CleanRoom.FinishOnClick", "wait 60", "show", "call Panel_Pop_Package.OnClick_Close", "wait 1", "quit" }));
        string paused = output.Split("> show")[1];
        Assert.Contains("[Panel_Pop_Package]", paused);
        Assert.Contains("text_title: Finish pack", paused);
        Assert.DoesNotContain("任务失败", paused);
        // The first run showed the pack offer and did not fail the task; owning the pack changes
        // what the same button does on the second run.
        play.EditSaved(d => d.finish_Package = 1);
        output = play.Run(Play.Concat(Play.Login, new[] { "wait 2", "call Panel_NewMainMenu.OnClick_NewTask", "wait 2", "call Panel_NewTask.TabGirl0",
            "wait 1", "call NewTaskItem.0.Click", "wait 3", "call Panel_TaskGame_CleanRoom.ClickGuide", "wait 5",
            "call Panel_TaskGame_CleanRoom.FinishOnClick", "wait 1", "show", "call Panel_PopUpTask.ClickOk", "wait 3" }));
        Assert.Contains("text_Score: 10/10", output.Split("> show")[1]);
        // Both runs start from the same tutorial balance, so 110 here against 105 on a timeout
        // shows a win pays 10 where a timeout pays 5, and charm 2 against 1.
        Assert.Equal(110, (int)play.Character["money"]);
        Assert.Equal(2, play.Saved.charm);
    }

    [Fact]
    public void OutOfTiliTheDiamondRefillFillsIt()
    {
        var play = new Play();
        play.Run(Play.Concat(Play.Tutorial, new[] { "quit" }));
        play.EditSaved(d => { d.tili = 5; d.diamond = 50; d.playerUpdateTime = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); });
        string output = play.Run(Play.Concat(Play.Login, new[] { "wait 2", "call Panel_NewMainMenu.OnClick_NewTask", "wait 2",
            "call NewTaskItem.Click", "wait 1", "show", "call Panel_PopUp.OnClick_OK", "wait 1" }));
        Assert.Contains("text_title: 体力不足", output.Split("> show")[1]);
        Assert.Contains("是否花费20钻石补满体力", output.Split("> show")[1]);
        // The first refill takes 20 of the 50 diamonds, leaving 30, and fills tili to 100.
        Assert.Equal(100, play.Saved.tili);
        Assert.Equal(30, play.Saved.diamond);
        // The second refill costs 40: the prompt says so, and 30 diamonds are refused.
        play.EditSaved(d => { d.tili = 5; d.playerUpdateTime = System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(); });
        output = play.Run(Play.Concat(Play.Login, new[] { "wait 2", "call Panel_NewMainMenu.OnClick_NewTask", "wait 2",
            "call NewTaskItem.Click", "wait 1", "show", "call Panel_PopUp.OnClick_OK", "wait 1" }));
        Assert.Contains("是否花费40钻石补满体力", output.Split("> show")[1]);
        Assert.Equal(5, play.Saved.tili);
        Assert.Equal(30, play.Saved.diamond);
    }
}
