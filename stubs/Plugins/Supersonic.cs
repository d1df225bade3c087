// Stand-in for the rewarded-video ad plug-in: a local agent that "plays" a video and raises the ad events in order.
using System;
using UnityEngine;

namespace com.supersonicads.sample
{
    public class Supersonic
    {
        public static readonly Supersonic Agent = new Supersonic();
        bool available;
        // Set by a test: the player closes the video before its end, so it is not rewarded.
        public bool closedEarly;

        public void start() => Debug.Log("Rewarded video agent started");
        public void onPause() => Debug.Log("Rewarded video agent paused");
        public void onResume() => Debug.Log("Rewarded video agent resumed");
        public bool isRewardedVideoAvailable() => available;

        public void initRewardedVideo(string appKey, string userId)
        {
            Debug.Log("Rewarded video init for user " + userId);
            if (string.IsNullOrEmpty(appKey)) { SupersonicEvents.RaiseInitFail(new SupersonicError(501, "Missing app key")); return; }
            available = true;
            SupersonicEvents.RaiseInit();
        }

        public void showRewardedVideo()
        {
            if (!available) { Debug.Log("No rewarded video available"); return; }
            Debug.Log("Showing rewarded video");
            // The whole ad sequence fires synchronously inside this call, while the real plug-in
            // plays a native video and reports its events later.
            SupersonicEvents.RaiseShow(new SupersonicPlacement(), !closedEarly);
        }
    }

    public static class SupersonicEvents
    {
        public static event Action onRewardedVideoInitSuccessEvent;
        public static event Action<SupersonicError> onRewardedVideoInitFailEvent;
        public static event Action onRewardedVideoAdOpenedEvent;
        public static event Action onRewardedVideoAdClosedEvent;
        public static event Action<SupersonicPlacement> onRewardedVideoAdRewardedEvent;
        public static event Action<bool> onVideoAvailabilityChangedEvent;
        public static event Action onVideoStartEvent;
        public static event Action onVideoEndEvent;

        internal static void RaiseInit()
        {
            onRewardedVideoInitSuccessEvent?.Invoke();
            onVideoAvailabilityChangedEvent?.Invoke(true);
        }

        internal static void RaiseInitFail(SupersonicError error) => onRewardedVideoInitFailEvent?.Invoke(error);

        internal static void RaiseShow(SupersonicPlacement placement, bool toTheEnd)
        {
            onRewardedVideoAdOpenedEvent?.Invoke();
            onVideoStartEvent?.Invoke();
            if (toTheEnd) onRewardedVideoAdRewardedEvent?.Invoke(placement);
            onVideoEndEvent?.Invoke();
            onRewardedVideoAdClosedEvent?.Invoke();
        }
    }

    public class SupersonicError
    {
        readonly int code;
        readonly string description;
        public SupersonicError(int code, string description) { this.code = code; this.description = description; }
        public int getCode() => code;
        public string getDescription() => description;
    }

    public class SupersonicPlacement { }
}
