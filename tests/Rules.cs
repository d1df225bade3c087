/*
 * Tests the game's rules by driving its scenes through the shared helpers from Game (Load, Play,
 * Run, Find, Get, Screen, Engine). Most tests write static Manager or Player fields first, then
 * load or play a scene, because a scene reads that state when it starts. Run then sends taps and
 * waits, and the asserts read the Screen text, objects, buttons, saved prefs and service stubs.
 */
using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using SA.Common.Pattern;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// The rules, branches and error paths that the jobs rest on.
public class Rules
{
    /// <summary>
    /// Sorts the DollNum of every spawned Doll, so counts and sets can be checked whatever the
    /// spawn order.
    /// </summary>
    int[] DollNumbers() => Dolls.Select(d => d.GetComponent<Doll>().DollNum).OrderBy(n => n).ToArray();

    [Fact]
    public void Stages_GoalGrowsQuadraticallyAndTheShopOpensFromStageTwo()
    {
        // The stage is set before Load because the screen reads it at load time. At stage 3 the
        // goal is 1590 and the shop is shown; at stage 1 the shop is hidden.
        Manager.StageN = 3;
        Load("play");
        Assert.Contains("Goals: 1590\n", Screen);
        Assert.True(Find("ShopPanel").activeSelf);
        Manager.StageN = 1;
        Load("play");
        Assert.False(Find("ShopPanel").activeSelf);
        Assert.Equal(0, Manager.money);
    }

    [Fact]
    public void Generator_DrawsFromThreeListsThatFollowTheStage()
    {
        // At stage 1 all ten dolls come from {0,1,4,5,9,10}: five are 0 or 1, and one is 9 or 10.
        // At stage 70 only 69, 70 and 73 appear, and five of them are 73.
        Play(1, 7);
        int[] low = DollNumbers();
        Assert.Equal(10, low.Length);
        Assert.Empty(low.Except(new[] { 0, 1, 4, 5, 9, 10 }));
        Assert.Equal(1, low.Count(n => n >= 9));
        Assert.Equal(5, low.Count(n => n <= 1));
        Play(70, 7);
        int[] high = DollNumbers();
        Assert.Equal(10, high.Length);
        Assert.Empty(high.Except(new[] { 69, 70, 73 }));
        Assert.Equal(5, high.Count(n => n == 73));
    }

    [Fact]
    public void Shop_NotEnoughMoneyChangesNothingAndPricesDoublePerLevel()
    {
        // With 90 money, neither the power upgrade at level 3 (priced 400) nor the time purchase
        // goes through. Money, level and the buyTime button all stay unchanged.
        Manager.money = 90;
        Manager.PowerLv = 3;
        Manager.TimePlusLv = Manager.butLineLv = 0;
        Manager.StageN = 2;
        Load("play");
        Assert.Contains("powerPrice: 400\n", Screen);
        Run("tap ShopPanel upgradePow", "tap buyTime BuyTime");
        Assert.Equal(90, Manager.money);
        Assert.Contains("powerLv: Lv.3\n", Screen);
        Assert.True(Get<Button>("buyTime").interactable);
        // 150 covers the time upgrade plus the guide line and leaves exactly 0. Once the line is
        // bought, its button is disabled.
        Manager.money = 150;
        Run("tap ShopPanel upgradeTime", "tap buyLine BuyLine");
        Assert.Equal(0, Manager.money);
        Assert.True(Find("GuideLine").activeSelf);
        Assert.False(Get<Button>("buyLine").interactable);
        Assert.Contains("timePrice: 100\n", Screen);
    }

    [Fact]
    public void StageEnd_BelowTheGoalOffersOneChanceThenTheOverPanel()
    {
        Play(1);
        // A score below the goal with the timer at 0 ends the stage. Accepting the chance leaves
        // localT near 19 one second later. The next time-out shows the over panel instead, and the
        // stage stays at 1.
        Player.Point = 100;
        Player.localT = 0;
        Run("wait 0.1");
        Assert.True(Find("chancepanel").activeSelf);
        Assert.False(Find("overpanel").activeSelf);
        Run("tap Player chance", "wait 1");
        Assert.False(Player.isover);
        Assert.InRange(Player.localT, 18.9f, 19.1f);
        Player.localT = 0;
        Run("wait 0.1");
        Assert.True(Find("overpanel").activeSelf);
        Assert.Equal(1, Manager.StageN);
    }

    [Fact]
    public void Coins_RefillsChainAfterTheLastAndStopAtFive()
    {
        // The queued refill is 4 minutes ahead. Spending a coin chains the next refill 10 minutes
        // after it, at 14 minutes from now, so the notification is due in about 840 seconds.
        Manager.Coin = 3;
        Manager.coinTime.Clear();
        DateTime last = DateTime.Now.AddMinutes(4);
        Manager.coinTime.Add(last);
        Load("title");
        Run("tap PlaywithCoin play");
        Assert.Equal(last.AddMinutes(10), Manager.coinTime[1]);
        Assert.InRange(Singleton<UM_NotificationController>.Instance.Scheduled.Single().seconds, 838, 840);
        // With 5 coins the refill queue is cleared and the label is blank. With 0 coins, play only
        // sounds "nocoin" and starts no game.
        Manager.Coin = 5;
        Load("title");
        Assert.Empty(Manager.coinTime);
        Assert.Contains("coinTimeLabel: \n", Screen);
        Manager.Coin = 0;
        Load("title");
        Run("tap PlaywithCoin play", "wait 2");
        Assert.Equal("nocoin", Get<AudioSource>("PlaywithCoin").lastPlayed.name);
        Assert.Empty(Manager.coinTime);
        Assert.Null(GameObject.Find("Player"));
    }

    [Fact]
    public void Machines_UnlockByCoinsStagesCollectionAndFiveHiddenTaps()
    {
        Manager.myMachine.Clear();
        Manager.Coin = 0;
        // Playing stage 10 unlocks machine 2, and clearing it unlocks machine 3 and an
        // achievement. Owning dolls 1–73 and special doll 80 unlocks machines 5–8 when the theme
        // screen loads.
        Play(10);
        Assert.Contains(2, Manager.myMachine);
        Player.Point = Player.GoalPoint;
        Player.localT = 0;
        Run("wait 0.1");
        Assert.Contains(3, Manager.myMachine);
        Assert.Contains("gotdoll_clear10", Singleton<UM_GameServiceManager>.Instance.Achievements);
        Manager.mydoll.UnionWith(Enumerable.Range(1, 73));
        Manager.mySpdoll.Add(80);
        Load("theme");
        Assert.Subset(Manager.myMachine, new System.Collections.Generic.HashSet<int> { 5, 6, 7, 8 });
        // Four hidden taps leave Theme9 locked and the fifth unlocks it. The saved key "myMachine"
        // plus the machine's set index holds 9.
        Run("tap ThemeManager hidden", "tap ThemeManager hidden", "tap ThemeManager hidden", "tap ThemeManager hidden");
        Assert.False(Get<Button>("Theme9").interactable);
        Run("tap ThemeManager hidden");
        Assert.True(Get<Button>("Theme9").interactable);
        Assert.Equal(Vector2.one, Get<ScrollRect>("Themes").normalizedPosition);
        Assert.Equal(9, ObscuredPrefs.GetInt("myMachine" + Manager.myMachine.ToList().IndexOf(9)));
    }

    [Fact]
    public void SpecialStage_AnEmptyDropShowsTheOverPanelAndThereIsNoSecond()
    {
        Manager.StageN = 1;
        Load("special", 3);
        Run("wait 3");
        var claw = Find("Claw").transform;
        // -2 is the claw's resting height. The drop reaches 8 within 90 steps, returns to -2 and
        // shows the over panel. A second StartMove only turns the anchor.
        float furthest = -2;
        Run("tap Player StartMove");
        for (int i = 0; i < 90; i++) { Engine.Step(); furthest = Math.Max(furthest, claw.localPosition.y); }
        Assert.Equal(8, furthest, 2);
        Assert.True(Find("overpanel").activeSelf);
        Assert.Equal(-2, claw.localPosition.y, 3);
        float angle = Find("ClawAnchor").transform.localEulerAngles.z;
        Run("tap Player StartMove", "wait 0.5");
        Assert.NotEqual(angle, Find("ClawAnchor").transform.localEulerAngles.z);
        Assert.Equal(-2, claw.localPosition.y, 3);
    }

    [Fact]
    public void Store_AnswersUnpaidUnlessATestPaysAndThenGrantsNoAds()
    {
        Manager.isNoAds = false;
        Load("title");
        Run("tap IapBuy noads");
        Assert.False(Manager.isNoAds);
        Load("title");
        // The finally block resets AnswerPaid even if Run throws, so later tests see an unpaid
        // store again.
        UM_InAppPurchaseManager.Client.AnswerPaid = true;
        try { Run("tap IapBuy noads"); }
        finally { UM_InAppPurchaseManager.Client.AnswerPaid = false; }
        Assert.True(Manager.isNoAds);
        Assert.False(Get<Button>("NoAdsButton").interactable);
        Assert.True(ObscuredPrefs.GetBool("noads"));
    }

    [Fact]
    public void Slips_NoAdsKeyLabelImageAlphaAndOneScoreHandler()
    {
        Manager.isNoAds = false;
        Manager.Save();
        Manager.NoAdsPurchase();
        Assert.True(ObscuredPrefs.GetBool("noads"));
        Play(1);
        var back = Get<Image>("getLabelBack");
        Run("tap getLabel CrossFade hello");
        Assert.Equal(0.6f, back.canvasRenderer.GetAlpha(), 3);
        Player.localT = 0;
        Run("wait 0.1");
        // A second play ends with exactly one "Score submitted" log line, so reloading does not
        // stack score handlers.
        Play(1);
        Player.localT = 0;
        string log = Run("wait 0.1");
        Assert.Single(log.Split('\n'), l => l.StartsWith("Score submitted"));
    }
}
