/*
 * Covers buying in the shop: items for money into the bag, real-money offers that billing answers
 * as unpaid unless AndroidSide.Pays is set, diamond offers and packages, and using a bag item.
 * Each test runs Play scripts, then reads the saved player data and the character's money, which
 * starts at 100.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShopTests
{
    static string[] OpenShop = { "wait 2", "call Panel_NewMainMenu.OnClick_Shop", "wait 2" };

    [Fact]
    public void ShopSellsItemsForMoneyIntoTheBagAndRefusesWithoutIt()
    {
        var play = new Play();
        // Four buys of item 2: three go through at 30 each, 100 down to 10, and the fourth is
        // refused; the watches stack into one bag entry of count 3.
        string output = play.Run(Play.Concat(Play.Tutorial, OpenShop, new[] { "call Pop_ShopItem.2.BuyButtonClick", "wait 1",
            "call Pop_ShopItem.2.BuyButtonClick", "wait 1", "call Pop_ShopItem.2.BuyButtonClick", "wait 1", "call Pop_ShopItem.2.BuyButtonClick", "wait 1" }));
        Assert.Equal(10, (int)play.Character["money"]);
        var watch = play.Saved.playerBag.Single();
        Assert.Equal(9010, watch.itemID);
        Assert.Equal(3, watch.itemNum);
        Assert.Contains("Warning: 金币不足！", output);
    }

    [Fact]
    public void RealMoneyPurchasesAnswerUnpaidAndGrantNothing()
    {
        var play = new Play();
        bool packageShown = false;
        // Gets each command with a lookup of scene objects by name; at the package popup's buy it
        // records whether panel_package is active, and it always hands the command back unchanged.
        Func<string, Func<string, dynamic[]>, string> see = (command, scene) =>
        {
            if (command == "call Panel_Pop_Package.OnClick_Buy") packageShown = scene("Panel_Pop_Package")[0].panel_package.activeSelf;
            return command;
        };
        string output = play.RunSeeing(see, Play.Concat(Play.Tutorial, OpenShop, new[] { "call Panel_Shop.PopShopLableButtonClick 1", "wait 1",
            "call Pfb_ShopTehui.OnClick_Buy", "wait 1", "call Panel_Shop.PopShopLableButtonClick 2", "wait 1", "call Pfb_ShopPackage.OnClick_Buy", "wait 1",
            "call Panel_Shop.PopShopLableButtonClick 3", "wait 1", "call Pfb_ShopCoin.OnClick_Buy", "wait 1",
            "call Panel_Shop.EveryDayGetClick", "wait 1", "show", "call Panel_Pop_Package.OnClick_Buy", "wait 1", "call Panel_Pop_Package.OnClick_Close", "wait 1", "show" }));
        // Split gives one piece more than there are matches, so this counts four unpaid answers:
        // the three offer buys and the popup's buy.
        Assert.Equal(4, output.Split("AndroidAPI.startPay: unpaid").Length - 1);
        string[] shows = output.Split("> show");
        Assert.Contains("text_title: Privilege pack", shows[1]);
        Assert.True(packageShown);
        Assert.DoesNotContain("\n! ", output);
        Assert.DoesNotContain("[Panel_Pop_Package]", shows[2]);
        PlayerData saved = play.Saved;
        Assert.Equal(100, (int)play.Character["money"]);
        Assert.Equal(0, saved.diamond);
        Assert.Equal(0, saved.finish_Package);
        Assert.Empty(saved.playerBag);
    }

    [Fact]
    public void DiamondOffersTradeDiamondsForMoneyAndABoughtPackageGivesItsDailyReward()
    {
        var play = new Play();
        play.Run(Play.Concat(Play.Tutorial, new[] { "quit" }));
        play.EditSaved(d => { d.diamond = 50; d.nolimit_Package = 1; });
        play.Run(Play.Concat(Play.Login, OpenShop, new[] { "call Panel_Shop.PopShopLableButtonClick 3", "wait 1", "call Pfb_ShopCoin.1.OnClick_Buy", "wait 1",
            "call Panel_Shop.PopShopLableButtonClick 2", "wait 1", "call Pfb_ShopPackage.1.OnClick_Get", "wait 1" }));
        PlayerData saved = play.Saved;
        // The rise of 90 diamonds and 10100 money is the net of the coin offer and the package's
        // daily reward together.
        Assert.Equal(140, saved.diamond);
        Assert.Equal(100 + 100 + 10000, (int)play.Character["money"]);
        Assert.NotEqual(0, saved.getNolimitPackageTime);
    }

    [Fact]
    public void UsingABagItemAddsItsStatsAndUnlocksTheStoryThatNeedsThem()
    {
        var play = new Play();
        // Buys the first shop item, goes back, and uses it from the bag: the item is used up, 10
        // charm is added, and story 105 joins playerVideoNames.
        string output = play.Run(Play.Concat(Play.Tutorial, OpenShop, new[] { "call Pop_ShopItem.BuyButtonClick", "wait 1", "call Panel_Shop.OnClick_Back",
            "wait 1", "call Panel_NewMainMenu.OnClick_Bag", "wait 1", "call Pfb_NewBagItem.OnClick", "wait 2", "show" }));
        PlayerData saved = play.Saved;
        Assert.Equal(10, saved.charm);
        Assert.Empty(saved.playerBag);
        Assert.Contains(105, saved.playerVideoNames);
        Assert.Contains("text_Charm: 10", output.Split("> show").Last());
    }

    [Fact]
    public void APaidPurchaseGrantsItsGift()
    {
        // A start inside the test process (in its default load context): billing pays here because this test says so.
        var play = new Play();
        string script = play.Script(Play.Concat(Play.Login, OpenShop, new[] { "call Panel_Shop.PopShopLableButtonClick 1", "wait 1",
            "call Pfb_ShopTehui.OnClick_Buy", "wait 1" }));
        // Pays is static, set before Main is called directly in this process; the lock on
        // Play.InProcess keeps other runs that take it from overlapping this one.
        AndroidSide.Pays = true;
        lock (Play.InProcess) Program.Main(new[] { "--data", play.DataFolder, "--user", play.User, "--script", script });
        // The paid offer adds 100 money, 10 diamonds and item 9000 to an empty bag.
        Assert.Equal(200, (int)play.Character["money"]);
        Assert.Equal(10, play.Saved.diamond);
        Assert.Equal(9000, play.Saved.playerBag.Single().itemID);
    }
}
