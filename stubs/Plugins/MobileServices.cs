// Stand-in for the mobile services plug-in (store, sign-in/leaderboards, ads, notifications, analytics): local, in-memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace SA.Common.Pattern
{
    public class Singleton<T> where T : new()
    {
        static readonly Lazy<T> instance = new Lazy<T>(() => new T());
        public static T Instance => instance.Value;
    }
}

namespace SA.Analytics.Google
{
    public static class Manager
    {
        public static void StartTracking() => Debug.Log("Analytics tracking started");
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class UM_Score
    {
        public long LongScore;
    }

    public class UM_Leaderboard
    {
        public UM_Score PlayerScore;
        public UM_Score GetCurrentPlayerScore() => PlayerScore;
    }

    public class UM_LeaderboardResult
    {
        public bool IsSucceeded;
        public UM_Leaderboard Leaderboard;
        public UM_Error Error;
    }
}

public class UM_Error
{
    public int Code;
    public string Description;
}

public class UM_InAppProduct
{
    public string id, CurrencyCode, ActualPrice;
    public UM_InAppProduct(string id, string price) { this.id = id; CurrencyCode = "USD"; ActualPrice = price; }
}

public class UM_PurchaseResult
{
    public bool isSuccess;
    public UM_InAppProduct product;
}

public class UM_BillingConnectionResult
{
    public bool isSuccess;
}

public class UM_InAppClient
{
    public bool AnswerPaid; // set only by tests: makes the store answer paid
    public event Action<UM_BillingConnectionResult> OnServiceConnected;
    public event Action<UM_PurchaseResult> OnPurchaseFinished;

    public void Connect()
    {
        Debug.Log("Store connected");
        OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
    }

    /// <summary>
    /// Answers at once, paid only when AnswerPaid is set and productId is listed in InAppProducts;
    /// no store dialog is shown.
    /// </summary>
    public void Purchase(string productId)
    {
        UM_InAppProduct p = UM_InAppPurchaseManager.InAppProducts.Find(x => x.id == productId);
        Debug.Log("Buying " + productId + (p == null ? " (unknown product)" : " for " + p.CurrencyCode + p.ActualPrice) + (AnswerPaid ? ": paid" : ": not paid"));
        OnPurchaseFinished?.Invoke(new UM_PurchaseResult { isSuccess = AnswerPaid && p != null, product = p });
    }

    public void RestorePurchases() => Debug.Log("Restore purchases: nothing to restore");
}

public static class UM_InAppPurchaseManager
{
    public static readonly UM_InAppClient Client = new UM_InAppClient();
    public static readonly List<UM_InAppProduct> InAppProducts = new List<UM_InAppProduct>
    {
        new UM_InAppProduct("noAds", "1.99"), new UM_InAppProduct("Coin10", "0.99"), new UM_InAppProduct("Coin20", "1.79"),
        new UM_InAppProduct("Coin50", "3.99"), new UM_InAppProduct("Coin100", "6.99"),
    };
}

public static class UM_ExampleStatusBar
{
    static string current;
    public static string text { get => current; set { current = value; Debug.Log(value); } }
}

public class UM_GameServiceManager
{
    public static event Action<UM_LeaderboardResult> ActionScoreSubmitted;
    public Dictionary<string, long> Best = new Dictionary<string, long>();
    public HashSet<string> Achievements = new HashSet<string>();

    public void Connect() => Debug.Log("Game services: signed in (local)");

    /// <summary>
    /// Keeps the best score only in memory and reports it at once; nothing is sent to an online
    /// leaderboard.
    /// </summary>
    public void SubmitScore(string leaderboardId, long score)
    {
        if (!Best.TryGetValue(leaderboardId, out long best) || score > best) Best[leaderboardId] = best = score;
        ActionScoreSubmitted?.Invoke(new UM_LeaderboardResult
        {
            IsSucceeded = true,
            Leaderboard = new UM_Leaderboard { PlayerScore = new UM_Score { LongScore = best } },
        });
    }

    public void UnlockAchievement(string id)
    {
        if (Achievements.Add(id)) Debug.Log("Achievement unlocked: " + id);
    }

    public void ShowLeaderBoardUI(string id) =>
        Debug.Log("Leaderboard " + id + ": best " + (Best.TryGetValue(id, out long best) ? best.ToString() : "none"));

    public void ShowAchievementsUI() => Debug.Log("Achievements: " + string.Join(", ", Achievements));
}

public enum GADBannerSize { BANNER }

public static class UM_AdManager
{
    public static bool BannerShown;
    static int lastBannerId;

    public static void Init() => Debug.Log("Ads initialised");
    /// <summary>
    /// Ignores anchor and size and only counts up ids; none of these methods loads or shows an ad.
    /// </summary>
    public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size) => ++lastBannerId;
    public static void LoadInterstitialAd() => Debug.Log("Interstitial loaded");
    public static void StartInterstitialAd() => Debug.Log("Interstitial ad shows");

    public static void ShowBanner(int id)
    {
        if (!BannerShown) Debug.Log("Banner " + id + " shown");
        BannerShown = true;
    }

    public static void HideBanner(int id)
    {
        if (BannerShown) Debug.Log("Banner " + id + " hidden");
        BannerShown = false;
    }
}

public class UM_LocalNotification
{
    public string title, message;
    public int seconds;
}

public class UM_NotificationController
{
    public List<UM_LocalNotification> Scheduled = new List<UM_LocalNotification>();

    public void CancelAllLocalNotifications() => Scheduled.Clear();

    /// <summary>
    /// Only records and logs the notification; none is delivered to the device.
    /// </summary>
    public void ScheduleLocalNotification(string title, string message, int seconds)
    {
        Scheduled.Add(new UM_LocalNotification { title = title, message = message, seconds = seconds });
        Debug.Log("Notification in " + seconds + "s: " + title + " - " + message);
    }
}
