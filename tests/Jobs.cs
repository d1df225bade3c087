/*
 * Each fact drives the one in-process game through Game's helpers. It first sets GameManager
 * fields or saved prefs, then loads a scene or stage, feeds taps and waits, and finally checks
 * game state, printed screen lines or the log. GameManager and ObscuredPrefs outlive a single
 * fact, so every fact sets the values its asserts rest on rather than counting on a fresh game.
 * Paired waits such as 0.9 and 1.1 seconds, or 3.5 and 4.2, bracket the moment a step happens. Two
 * facts reach outside the process: one serves promotion data on a local port, and one restarts the
 * game in a child process on a copied prefs file.
 */
using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using com.supersonicads.sample;
using SA.Common.Pattern;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

// One short test a job of the game (../shared/JOBS.md).
public class Jobs
{
    [Fact]
    public void Start_FreshInstallGetsFiveCoinsAndPaintsTheTitle()
    {
        // Wiping the prefs and the unlocked machines before Manager.Load makes it act as on a
        // first start. The asserts then expect 5 coins and exactly one unlocked machine, the
        // chosen SkinNumber, which must be 0 or 1.
        ObscuredPrefs.DeleteAll();
        Manager.myMachine.Clear();
        Manager.Load();
        Assert.Equal(5, Manager.Coin);
        Assert.Equal(new[] { Manager.SkinNumber }, Manager.myMachine.ToArray());
        Assert.InRange(Manager.SkinNumber, 0, 1);
        // BestScore is set after Manager.Load, so the title's ScoreLabel must show this value,
        // 321, and not a saved one.
        Manager.BestScore = 321;
        Load("title");
        Assert.Contains("coinLabel: 5\n", Screen);
        Assert.Contains("ScoreLabel: 321\n", Screen);
        Assert.Equal("machine" + Manager.SkinNumber, Get<Image>("Machine").sprite.name);
        Assert.Equal(Manager.SkinList[Manager.SkinNumber].InCaseColor, Get<Image>("Back").color);
        // Exactly one of the rate and like buttons is active, whichever it is.
        Assert.NotEqual(Find("rateus").activeSelf, Find("likeus").activeSelf);
        // The logo letters start transparent. The Skip tap must bring letter3 to full alpha at
        // once, with no wait in between.
        Assert.Equal(0, Get<Image>("letter3").canvasRenderer.GetAlpha());
        Run("tap logoAni Skip");
        Assert.Equal(1, Get<Image>("letter3").canvasRenderer.GetAlpha());
        Assert.False(Find("shield").activeSelf);
    }

    [Fact]
    public void InsertCoin_SpendsOneQueuesARefillAndOpensPlay()
    {
        // Clearing coinTime lets Single below count only the refill queued by this play tap, and 3
        // coins become 2.
        Manager.Coin = 3;
        Manager.coinTime.Clear();
        Load("title");
        Run("tap PlaywithCoin play");
        Assert.Equal(2, Manager.Coin);
        Assert.Single(Manager.coinTime);
        Assert.Equal("Coin Get", Singleton<UM_NotificationController>.Instance.Scheduled.Single().title);
        // The play scene is absent 0.9 s after the tap and present at 1.1 s, so the scene switch
        // falls between the two.
        Run("wait 0.9");
        Assert.Null(GameObject.Find("Player"));
        Run("wait 0.2");
        Assert.NotNull(GameObject.Find("Player"));
    }

    [Fact]
    public void CoinRefill_AddsDueCoinsAndCountsDown()
    {
        Manager.Coin = 3;
        Manager.coinTime.Clear();
        // One refill fell due a second ago and one is 150 s away. Loading the title adds the due
        // coin (3 becomes 4) and counts down the other: 150 s reads 2:30, or 2:29 if a second
        // slips by.
        Manager.coinTime.Add(DateTime.Now.AddSeconds(-1));
        Manager.coinTime.Add(DateTime.Now.AddSeconds(150));
        Load("title");
        Assert.Equal(4, Manager.Coin);
        Assert.Matches(@"coinTimeLabel: 2:(29|30)\n", Screen);
        Assert.Contains("coinLabel: 4\n", Screen);
    }

    [Fact]
    public void PlayStage_CountdownThenADropCatchesAndScoresADoll()
    {
        Manager.StageN = 1;
        Manager.mydoll.Clear();
        Load("play");
        // Stage 1's goal is 350.
        Assert.Contains("Goals: 350\n", Screen);
        // The countdown ends between 3.5 s and 4.2 s after the load, and only then is Player.start
        // set.
        Run("wait 3.5");
        Assert.False(Player.start);
        Run("wait 0.7");
        Assert.True(Player.start);
        Assert.False(Find("readypanel").activeSelf);
        var claw = Find("Claw").transform;
        Run("tap Player StartMove", "wait 0.5");
        Assert.True(claw.localPosition.y > -1);
        Assert.True(Catch());
        Assert.Equal(-2, claw.localPosition.y, 3);
        Assert.Matches(@"getLabel: You Got [a-z ]+!\n", Screen);
        Assert.Contains("Points: " + Player.Point + "\n", Screen);
        // Exactly one doll must be recorded. When ADsDoll is set, the concat adds a 0, so mydoll
        // must then be empty. Otherwise mydoll holds the single caught doll.
        Assert.Single(Manager.mydoll.Concat(Manager.ADsDoll ? new[] { 0 } : new int[0]));
        Assert.True(Player.isMoving == false);
    }

    [Fact]
    public void StageDolls_TenNamedDollsWithPointsAndUnownedOnesPulse()
    {
        Manager.StageN = 1;
        Manager.mydoll.Clear();
        Load("play");
        Run("wait 0.2");
        // Stage 1 has 10 dolls and 5 dummies, 15 in all.
        Assert.Equal(10, Dolls.Length);
        Assert.Equal(5, Engine.Objects().Count(o => o.activeInHierarchy && o.CompareTag("dummy")));
        // Doll 1 or 4 is chosen because only those two names are checked. The point tag is 40 + 10
        // × DollNum: 50 for doll 1, 80 for doll 4.
        var doll = Dolls.Select(d => d.GetComponent<Doll>()).First(d => d.DollNum == 1 || d.DollNum == 4);
        Assert.Equal(doll.DollNum == 1 ? "gd bear" : "pink rab", doll.DollName);
        Assert.Equal((40 + 10 * doll.DollNum).ToString(), doll.Tag.text);
        Run("wait 0.5");
        // An unowned doll's colour pulses away from white. Once its number is added to mydoll, it
        // is white again within half a second, with no reload.
        Assert.NotEqual(Color.white, doll.sprite.color);
        Manager.mydoll.Add(doll.DollNum);
        Run("wait 0.5");
        Assert.Equal(Color.white, doll.sprite.color);
    }

    [Fact]
    public void StageEnd_AtTheGoalClearsCarriesTheScoreAndPaysTheRest()
    {
        Play(1);
        Manager.myMachine.Remove(3);
        // 420 points against the 350 goal, with the clock forced to 0, ends the stage as a clear.
        Player.Point = 420;
        Player.localT = 0;
        Run("wait 0.1");
        Assert.True(Find("clearpanel").activeSelf);
        Assert.Equal(2, Manager.StageN);
        Assert.Equal(420, Manager.CurrentPoint);
        // The payout equals the points above the goal: 420 − 350 = 70. The 420 also carries into
        // stage 2, whose goal is 880.
        Assert.Equal(70, Manager.money);
        Assert.Contains("moneyLabel: 70\n", Screen);
        // The leaderboard best may already be higher from earlier facts, hence at least 420.
        Assert.True(Singleton<UM_GameServiceManager>.Instance.Best["gotdoll_rank"] >= 420);
        Run("tap NextStage load", "wait 0.6");
        Assert.Contains("StageLabel: 2\n", Screen);
        Assert.Contains("Points: 420\n", Screen);
        Assert.Contains("Goals: 880\n", Screen);
    }

    [Fact]
    public void Shop_PausesSellsUpgradesAndAppliesThemOnClose()
    {
        Manager.StageN = 2;
        Manager.money = 400;
        // With every level at 0, the prices start at their base: power costs 50.
        Manager.PowerLv = Manager.TimePlusLv = Manager.DollPlusLv = Manager.buyTimeLv = 0;
        Load("play");
        // Opening the shop on stage 2 sets timeScale to 0.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("powerPrice: 50\n", Screen);
        // One power upgrade moves the power level to 1 and its price from 50 to 100.
        Run("tap ShopPanel upgradePow", "tap ShopPanel upgradeDoll");
        Assert.Contains("powerLv: Lv.1\n", Screen);
        Assert.Contains("powerPrice: 100\n", Screen);
        Assert.Contains("buyTimePrice: 100\n", Screen);
        // Two time purchases bring localT to 75 and disable the button. From 400, all four
        // purchases leave 200.
        Run("tap buyTime BuyTime", "tap buyTime BuyTime");
        Assert.Equal(200, Manager.money);
        Assert.Equal(75, Player.localT);
        Assert.False(Get<Button>("buyTime").interactable);
        // While the shop is open, no dolls appear even after a second.
        Run("wait 1");
        Assert.Empty(Dolls);
        float speed = Player.ClawSpeed;
        // Closing the shop resumes time and applies the upgrades. Claw speed rises by 0.5, and the
        // 15 pieces split 11 dolls to 4 dummies.
        Run("tap ShopPanel SetActive false", "wait 0.2");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(speed + 0.5f, Player.ClawSpeed);
        Assert.Equal(11, Dolls.Length);
        Assert.Equal(4, Engine.Objects().Count(o => o.activeInHierarchy && o.CompareTag("dummy")));
    }

    [Fact]
    public void Pause_FreezesMutesAndTogglesTheMixer()
    {
        Manager.FXON = Manager.BGMON = true;
        Play(1);
        // Opening the pause menu freezes time and mutes the Master group at -80.
        Run("tap PauseMenu SetActive true");
        Assert.Equal(0, Time.timeScale);
        Manager.Mixer.GetFloat("Master", out float master);
        Assert.Equal(-80, master);
        float time = Player.localT;
        // localT is the same after a one-second wait, showing the game clock stands still while
        // paused.
        Run("tap fxToggle fxonfoff false", "wait 1");
        Assert.Equal(time, Player.localT);
        Manager.Mixer.GetFloat("FX", out float fx);
        Assert.Equal(-80, fx);
        Assert.False(Find("fxOn").activeSelf);
        Assert.True(Find("fxOff").activeSelf);
        Run("tap fxToggle fxonfoff true", "tap PauseMenu SetActive false");
        Manager.Mixer.GetFloat("FX", out fx);
        Manager.Mixer.GetFloat("Master", out master);
        // After FX is turned back on and the menu closes, the two levels must no longer include a
        // -80 mute; with both back at 0 the sum is 0.
        Assert.Equal(0, fx + master);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void OverPanel_ShowsScoresAdsBoardsShareAndGoesHome()
    {
        Manager.FXON = Manager.BGMON = true;
        Play(1);
        // With usechance set, running out of time leads straight to the over panel, which shows
        // the scores and an interstitial.
        Manager.usechance = true;
        Manager.BestScore = 5000;
        Player.Point = 120;
        Player.localT = 0;
        // Run returns only what was printed during its own commands, so the ad line must come from
        // this stage end.
        string log = Run("wait 0.1");
        Assert.Contains("overScore: 120\n", Screen);
        Assert.Contains("overBest: 5000\n", Screen);
        Assert.Contains("Interstitial ad shows", log);
        log = Run("tap overpanel ShowLeaderboard", "tap overpanel ShowAchieve", "tap overpanel Share");
        Assert.Contains("Leaderboard gotdoll_rank", log);
        Assert.Contains("Achievements:", log);
        Assert.Contains("share:", log);
        // Going home must reset StageN from 4 to 1 and leave FX and BGM unmuted.
        Manager.StageN = 4;
        Run("tap OverToTitle load", "wait 0.6");
        Assert.Equal(1, Manager.StageN);
        Assert.NotNull(GameObject.Find("PlaywithCoin"));
        Manager.Mixer.GetFloat("FX", out float fx);
        Manager.Mixer.GetFloat("BGM", out float bgm);
        Assert.Equal(0, fx + bgm);
    }

    [Fact]
    public void ClearPanel_ScoreGoalCandyAndTheReviewPromptOnce()
    {
        // Resetting isreviewed lets the first clear below show the review prompt.
        ObscuredPrefs.SetBool("isreviewed", false);
        Play(10);
        // Ending 30 above the goal gives a candy count of 30.
        Player.Point = Player.GoalPoint + 30;
        Player.localT = 0;
        Run("wait 0.1");
        Assert.Contains("clearCandy: 30\n", Screen);
        Assert.Contains("clearGoal: " + Player.GoalPoint + "\n", Screen);
        Assert.True(Find("reviewprompt").activeInHierarchy);
        Assert.Contains("open URL: market://", Run("tap reviewprompt Review"));
        Assert.False(Find("reviewprompt").activeSelf);
        // A second clear at stage 10 shows the clear panel but no prompt, so the prompt appears
        // only once.
        Play(10);
        Player.Point = Player.GoalPoint;
        Player.localT = 0;
        Run("wait 0.1");
        Assert.True(Find("clearpanel").activeSelf);
        Assert.False(Find("reviewprompt").activeSelf);
    }

    [Fact]
    public void SpecialStage_OneDropAndTheCaughtDollIsShownAndKept()
    {
        Manager.mySpdoll.Clear();
        Manager.StageN = 1;
        // The catch depends on the random seed set by Load; the assert message relies on seed 1
        // catching.
        Load("special", 1);
        Assert.Contains("intro: SPECIAL\n", Screen);
        Run("wait 3");
        Assert.True(Player.start);
        Assert.StartsWith("machine1", Get<Image>("machineImage").sprite.name);
        // After two StartMove taps the claw must be still, the clear panel up, and the caught
        // special doll's number the only entry in mySpdoll.
        Run("tap Player StartMove", "wait 5", "tap Player StartMove", "wait 1");
        Assert.False(Player.isMoving);
        Assert.True(Find("clearpanel").activeSelf, "seed 1 catches a doll");
        Assert.Contains("spDollName: " + Player.spdollname + "\n", Screen);
        Assert.Equal("doll" + Player.spdollN, Get<Image>("spDollImage").sprite.name);
        Assert.Equal(new[] { Player.spdollN }, Manager.mySpdoll.ToArray());
    }

    [Fact]
    public void Machines_UnlockedOnesAreChosenAndPaintTheTitleAndTheStage()
    {
        Manager.myMachine.Clear();
        Manager.myMachine.Add(1);
        Manager.mydoll.Clear();
        Manager.mySpdoll.Clear();
        // Owning dolls 1 to 20 leaves Theme6 enabled and Theme7 disabled. Machine 0 has no theme
        // button at all.
        for (int n = 1; n <= 20; n++) Manager.mydoll.Add(n);
        Load("theme");
        Assert.Null(GameObject.Find("Theme0"));
        Assert.True(Get<Button>("Theme6").interactable);
        Assert.False(Get<Button>("Theme7").interactable);
        // A tap on a disabled button is refused in the log, and the theme scene stays loaded.
        Assert.Contains("can't be tapped", Run("tap Theme7 SetTheme 7", "wait 0.1"));
        Assert.NotNull(GameObject.Find("ThemeManager"));
        // Choosing theme 6 sets SkinNumber and repaints the title's machine. The play scene then
        // uses the same machine sprite and gear colour.
        Run("tap Theme6 SetTheme 6", "wait 0.1");
        Assert.Equal(6, Manager.SkinNumber);
        Assert.Equal("machine6", Get<Image>("Machine").sprite.name);
        Play(1);
        Assert.Equal("machine6", Get<Image>("machineImage").sprite.name);
        Assert.Equal(Manager.SkinList[6].GearColor, Get<SpriteRenderer>("Gear1").color);
    }

    [Fact]
    public void CollectionRoom_RowsOfThirtyOwnedShownOthersBlack()
    {
        Manager.mydoll.Clear();
        Manager.mySpdoll.Clear();
        // Two normal dolls and one special doll count as 3 of 90.
        Manager.mydoll.UnionWith(new[] { 1, 73 });
        Manager.mySpdoll.Add(74);
        Load("room");
        Assert.Contains("getDollCol: 3/90\n", Screen);
        Assert.Contains("roomname1: gd bear\n", Screen);
        // Unowned doll 2 prints no name and is drawn black. Owned 73 and 74 are white; unowned 75
        // is black.
        Assert.DoesNotContain("roomname2:", Screen);
        Assert.Equal(Color.black, Get<Image>("roomdoll2").color);
        Assert.Equal(Color.white, Get<Image>("roomdoll73").color);
        Assert.Equal(Color.white, Get<Image>("roomdoll74").color);
        Assert.Equal(Color.black, Get<Image>("roomdoll75").color);
        // Rows hold thirty dolls, so doll 32 is the second entry of the second row, at (550,
        // -600).
        Assert.Equal(new Vector3(550, -600), Find("roomdoll32").transform.localPosition);
        // All 90 dolls are children of testgen.
        Assert.Equal(90, Engine.Objects().Count(o => o.transform.parent == Find("testgen").transform));
    }

    [Fact]
    public void CoinShop_ShowsPricesAndTheStoreAnswersUnpaid()
    {
        Manager.Coin = 2;
        Load("title");
        Assert.Contains("price_Coin50: USD3.99\n", Screen);
        // Buying starts a purchase that is never paid. The loading overlay is hidden again and the
        // coins stay at 2.
        string log = Run("tap IapBuy buy50");
        Assert.Contains("Buying Coin50", log);
        Assert.False(Find("loading").activeSelf);
        Assert.Equal(2, Manager.Coin);
        Assert.Contains("nothing to restore", Run("tap IapBuy Restore"));
    }

    [Fact]
    public void RewardedVideo_RewardsAfterPlayingMutedAndFrozen()
    {
        Manager.Coin = 1;
        Manager.BGMON = true;
        Load("title");
        float music = 0, scale = 1;
        // The handler records the BGM level and timeScale at the moment the reward fires, that is,
        // while the video is playing.
        Action during = () => { Manager.Mixer.GetFloat("BGM", out music); scale = Time.timeScale; };
        SupersonicEvents.onRewardedVideoAdRewardedEvent += p => during();
        // Agent is a shared static, so closedEarly is reset in finally. An unrewarded close leaves
        // the coins at 1.
        Supersonic.Agent.closedEarly = true;
        try { Run("tap VideoAds ShowRewardVideo"); }
        finally { Supersonic.Agent.closedEarly = false; }
        Assert.Contains("coinLabel: 1\n", Screen);
        // A full video mutes BGM at -80 and freezes time while it plays, restores timeScale
        // afterwards and adds one coin (1 becomes 2).
        Run("tap VideoAds ShowRewardVideo");
        Assert.Equal(-80, music);
        Assert.Equal(0, scale);
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("coinLabel: 2\n", Screen);
        Play(1);
        Player.localT = 0;
        // In play, with usechance cleared and time run out, the video adds 20 s. A second tap is
        // refused, leaving localT at 20.
        Manager.usechance = false;
        Run("wait 0.1", "tap VideoAds ShowRewardVideo");
        Assert.Equal(20, Player.localT, 1);
        Assert.False(Find("chancepanel").activeSelf);
        Assert.Contains("can't be tapped now", Run("tap VideoAds ShowRewardVideo"));
        Assert.Equal(20, Player.localT, 1);
        Assert.True(Player.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void CrossPromotion_FromTheSixthStartShowsThePromotedGame()
    {
        // The port is derived from the process id to keep parallel runs apart: process 4321 gets
        // 18000 + 321 = 18321, always within 18000–18999.
        int port = 18000 + Environment.ProcessId % 1000;
        var server = PromoServer.Start(port);
        Scenes.PromoUrl = "http://127.0.0.1:" + port + "/get_url";
        // After this count is stored, the first title load keeps the promotion hidden and the
        // second one shows it.
        ObscuredPrefs.SetInt("ShowAfterRetension", 1);
        CrossMarketingManager.checkLogin = false;
        Load("title");
        Assert.False(Find("crossCanvas").activeSelf);
        CrossMarketingManager.checkLogin = false;
        Load("title");
        Run("wait 1");
        // The image and store address have been fetched within the one-second wait, so the server
        // can stop before the asserts.
        server.Stop();
        Assert.True(Find("crossCanvas").activeSelf);
        Assert.True(Find("promoCheck").activeSelf);
        // The texture's first four bytes must be the PNG signature, proving the served image was
        // loaded.
        Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, ((Texture2D)Get<RawImage>("promoImage").texture).bytes.Take(4));
        Assert.Contains("open URL: https://play.google.com/store/apps/details?id=com.example.promo1", Run("tap CrossMarketingManager goMarket"));
        Run("tap CrossMarketingManager quit");
        Assert.False(Find("crossCanvas").activeSelf);
    }

    [Fact]
    public void Save_RestartKeepsTheGameAndDeleteClearsTheCollection()
    {
        Manager.Coin = 4;
        Manager.BestScore = 4321;
        Manager.mydoll.Clear();
        Manager.mydoll.UnionWith(new[] { 3, 7 });
        Manager.mySpdoll.Clear();
        Manager.coinTime.Clear();
        Manager.coinTime.Add(DateTime.Now.AddSeconds(290));
        // Clearing the prefs before Save leaves the file holding only the state set above. That
        // file is copied as prefs.json into a fresh folder for the child process.
        ObscuredPrefs.DeleteAll();
        Manager.Save();
        string folder = Directory.CreateTempSubdirectory("claw").FullName;
        File.Copy(ObscuredPrefs.Path, Path.Combine(folder, "prefs.json"));
        // The child reads the copy and plays once, spending a coin. The 290 s refill reads between
        // 4:30 and 4:59 depending on startup time.
        string screen = Restart(folder, "screen", "tap PlaywithCoin play", "wait 1.2");
        Assert.Contains("coinLabel: 4\n", screen);
        Assert.Contains("ScoreLabel: 4321\n", screen);
        Assert.Contains("getDollCol: 2/90\n", screen);
        Assert.Matches("coinTimeLabel: 4:[3-5][0-9]\n", screen);
        // A second child on the same folder sees 3 coins, so the first child's play was saved to
        // the copy.
        screen = Restart(folder, "screen");
        Assert.Contains("coinLabel: 3\n", screen);
        Assert.Matches("coinTimeLabel: 4:[0-5][0-9]\n", screen);
        // Delete clears the collection and its mydoll0 key. Coin in this process's prefs is still
        // 4, because the children changed only the copy.
        Load("title");
        Run("tap PlaywithCoin Delete", "wait 0.1");
        Assert.Empty(Manager.mydoll);
        Assert.False(ObscuredPrefs.HasKey("mydoll0"));
        Assert.Equal(4, ObscuredPrefs.GetInt("Coin"));
        Assert.Contains("getDollCol: 0/90\n", Screen);
    }

    [Fact]
    public void Items_RandomPickupLivesOnlyAfterPlayStartsThenBlinksAndGoes()
    {
        Manager.StageN = 1;
        // Seed 5 fixes the item's random type; its sprite is picked by that type from the list in
        // this order.
        Load("play", 5);
        var item = Get<items>("item");
        var sprites = new[] { item.power, item.moreTime, item.guide, item.random };
        Assert.Equal(sprites[(int)item.itemtype], item.image.sprite);
        Run("wait 4.1");
        Assert.True(Player.start);
        // The item is opaque once play starts. About 8 s later it blinks (alpha 0 then 1), and it
        // is gone about 2 s after that.
        Assert.Equal(1, item.sprite.color.a);
        Run("wait 8.05");
        Assert.Equal(0, item.sprite.color.a);
        Run("wait 0.1");
        Assert.Equal(1, item.sprite.color.a);
        Assert.True(item.gameObject.activeSelf);
        Run("wait 2");
        Assert.False(item.gameObject.activeSelf);
        // Re-activating the item restarts its timer: alpha is 0 at 8.15 s, and toggling it off and
        // on brings it back to 1.
        Run("tap item SetActive true", "wait 8.15");
        Assert.Equal(0, item.sprite.color.a);
        Run("tap item SetActive false", "tap item SetActive true");
        Assert.Equal(1, item.sprite.color.a);
    }

    [Fact]
    public void ScreenEffects_PunchedLoadKickLinksBestScoreAndQuit()
    {
        Manager.BestScore = 77;
        Load("title");
        Assert.Contains("ScoreLabel: 77\n", Screen);
        var kick = Find("Kick").transform;
        // The kick moves the screen off 0 on y and brings it back to 0 within 1.1 s.
        Run("tap Kick kick", "wait 0.2");
        Assert.NotEqual(0, kick.position.y);
        Run("wait 0.9");
        Assert.Equal(0, kick.position.y);
        Assert.Contains("open URL: ", Run("tap rateus Open", "tap likeus Open"));
        // Quit only sets Engine.quit; the game keeps running for the next taps.
        Run("tap Quit quit");
        Assert.True(Engine.quit);
        // During the load, the room button is punched away from unit scale, and the room scene is
        // up by 0.6 s.
        Run("tap RoomButton load", "wait 0.2");
        Assert.NotEqual(Vector3.one, Find("RoomButton").transform.localScale);
        Run("wait 0.4");
        Assert.NotNull(GameObject.Find("testsetstage"));
    }

    [Fact]
    public void Banner_ShownInPlayHiddenAtTheEndAndOnOtherScreens()
    {
        Play(1);
        // The banner is shown in play and hidden once time runs out. Another scene loaded after
        // play keeps it hidden.
        Assert.True(UM_AdManager.BannerShown);
        Player.localT = 0;
        Run("wait 0.1");
        Assert.False(UM_AdManager.BannerShown);
        Play(1);
        Load("room");
        Assert.False(UM_AdManager.BannerShown);
    }
}
