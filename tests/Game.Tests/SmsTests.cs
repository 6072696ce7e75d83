/*
 * Runs one session past the tutorial into the message panel, plays the first girl's voice clip,
 * answers with the first choice and returns to the menu, then checks the shown lines, the
 * downloaded clip and the saved chat.
 */
using System.IO;
using System.Linq;
using Xunit;

public class SmsTests
{
    [Fact]
    public void ConversationIsReadAnsweredAndFinishedAndUnlocksTheNextStory()
    {
        var play = new Play();
        string output = play.Run(Play.Concat(Play.Tutorial, new[] { "wait 2", "click obj_btn3", "wait 5", "click obj_btn3", "wait 5",
            "call Panel_NewMainMenu.OnClick_Sms", "wait 1", "call Panel_NewSms.OnClick_ChooseGirl 1", "wait 1", "show",
            "call Pfb_SmsVoice.OnClick", "wait 2", "call Pfb_ChooseText.0.OnClick_Text", "wait 2", "show",
            "call Panel_NewSms.OnClick_BackToMainMenu", "wait 2" }));
        // Splitting on the echoed show command gives shows[1] for the first show's output and
        // shows[2] for the second's.
        string[] shows = output.Split("> show");
        Assert.Contains("text_sms: Hello, are you there?", shows[1]);
        Assert.Contains("text_choose: Busy now.", shows[1]);
        Assert.Contains("text_sms: See you soon.", shows[2]);
        Assert.True(File.Exists(Path.Combine(play.DataFolder, "Sms/Girl1/s154_voice.mp3")));
        // Single fails unless exactly one chat was saved; stage S154 with all-zero data and the
        // end flag, together with 155 among the video names, show that finishing the chat unlocked
        // the next story.
        PlayerSmsData sms = play.Saved.playerSmsList1.Single();
        Assert.Equal("S154", sms.smsStage);
        Assert.Equal(new[] { 0, 0, 0 }, sms.smsData);
        Assert.True(sms.smsIsEnd);
        Assert.Contains(155, play.Saved.playerVideoNames);
    }
}
