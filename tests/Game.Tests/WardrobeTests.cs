/*
 * Checks the two shops: outfits are bought with money, their videos downloaded and one put on,
 * with a locked outfit refused, and collection videos, photos and voices are bought with diamonds
 * and played from the data folder.
 */
using System.IO;
using System.Linq;
using Xunit;

public class WardrobeTests
{
    [Fact]
    public void OutfitIsBoughtDownloadedAndPutOnAndTheMenuPlaysIt()
    {
        var play = new Play();
        string output = play.Run(Play.Concat(Play.Tutorial, new[] { "wait 2", "call Panel_NewMainMenu.OnClick_ChangeClothes", "wait 1",
            "call Panel_Choose.OnClick_Choose 0", "wait 1", "call Panel_Cos.ClickRight", "call Panel_Cos.UnLockClothes", "wait 1",
            "call Panel_Cos.ByClothesIdTODownLoadIdelAndTouchVideos", "wait 5", "call Panel_Cos.PutOnClothes", "wait 1",
            "call Panel_Cos.ClickRight", "call Panel_Cos.UnLockClothes", "wait 1", "call Panel_Cos.ClickLeft", "call Panel_Cos.ClickLeft",
            "call Panel_Cos.PutOnClothes", "wait 1", "call Panel_Cos.OnClick_Back", "wait 1", "show",
            "call Panel_Choose.OnClick_Back", "wait 2", "show" }));
        PlayerData saved = play.Saved;
        Assert.Equal(0, saved.curGirlId);
        // Two ClickLeft calls move back from 5001 to 5000 before PutOnClothes, so 5000 is the
        // outfit worn at the end.
        Assert.Equal(5000, saved.curClothesId);
        // The free outfits are owned from the start; 5001 was bought.
        Assert.Equal(new[] { 5000, 5001, 5102, 5200 }, saved.playerClothesDataList.Where(c => c.isBuy).Select(c => c.indexId).OrderBy(i => i));
        // A new character starts with 100 money, so 50 is left after buying 5001.
        Assert.Equal(50, (int)play.Character["money"]);
        Assert.True(File.Exists(Path.Combine(play.DataFolder, "Touch/Girl0/touch_5001_3.mp4")));
        // The second UnLockClothes on the next outfit is refused with this warning and buys
        // nothing.
        Assert.Contains("Warning: 未达到解锁条件", output);
        string[] shows = output.Split("> show");
        Assert.Contains("[Panel_Choose]", shows[1]);
        Assert.Contains("textTips: 视频名：idle_5000_0", shows[2]);
    }

    [Fact]
    public void CollectionItemsAreBoughtForDiamondsAndPlayed()
    {
        var play = new Play();
        play.Run(Play.Concat(Play.Login, new[] { "quit" }));
        play.EditSaved(d => d.diamond = 50);
        string output = play.Run(Play.Concat(Play.Login, new[] { "call Panel_NewMainMenu.OnClick_ZhenCang", "wait 2",
            "call Panel_ZhenCangList.ClickTab 0", "wait 1", "call Panel_ZhenCangList.ClickChooseList 0", "wait 2",
            "call Prefab_VideoScript.OnClick_Buy", "call Panel_PopUp.OnClick_OK", "wait 1", "call Prefab_VideoScript.OnClick_Play", "wait 5", "show",
            "call Panel_ZhenCangList.ClickChooseList 1", "wait 2", "call Prefab_PhotoScript.OnClick_Buy", "call Panel_PopUp.OnClick_OK", "wait 1",
            "call Prefab_PhotoScript.OnClick_Play", "wait 2", "show", "call Panel_ShowPhoto.OnClick_Close",
            "call Panel_ZhenCangList.ClickChooseList 2", "wait 2", "call Prefab_VoiceScript.OnClick_Buy", "call Panel_PopUp.OnClick_OK", "wait 1",
            "call Prefab_VoiceScript.OnClick_Play", "wait 2", "call Panel_ZhenCangList.CollectionsPackage", "wait 1", "show" }));
        PlayerData saved = play.Saved;
        // Three purchases bring the diamonds from 50 to 20, 30 spent in all.
        Assert.Equal(20, saved.diamond);
        Assert.Equal(new[] { 0, 1, 2 }, saved.playerZhenCangItemDataList.Where(z => z.isBuy).Select(z => z.id).OrderBy(i => i));
        // The bought ids 0, 1 and 2 match the files c0_0.mp4, c0_1.jpg and c0_2.mp3 loaded from
        // the girl's collection folder.
        Assert.Contains("Load file://" + play.DataFolder + "/Collection/Girl0/c0_0.mp4 : READY", output);
        string[] shows = output.Split("> show");
        Assert.Contains("[Panel_ZhenCangList]", shows[1]);
        Assert.Contains("[Panel_ShowPhoto]", shows[2]);
        Assert.True(File.Exists(Path.Combine(play.DataFolder, "Collection/Girl0/c0_1.jpg")));
        Assert.Contains("LoadSound " + play.DataFolder + "/Collection/Girl0/c0_2.mp3", output);
        // The third show follows CollectionsPackage, whose popup names collection pack 0.
        Assert.Contains("text_title: Collection pack 0", shows[3]);
    }
}
