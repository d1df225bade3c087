/*
 * Runs Supersonic rewarded videos. Start registers the SDK event handlers and initializes rewarded
 * video. ShowRewardVideo plays an ad and freezes game time. The rewarded callback only sets a
 * flag, and the close callback reads that flag to restore time and fire onReward. The start and
 * end callbacks mute and then restore the BGM mixer parameter while background music is enabled.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using com.supersonicads.sample;
using UnityEngine.Events;

public class VideoAds : MonoBehaviour
{
    public UnityEvent onReward;
    public static VideoAds Instance;
    private bool created;
    public const string SuperSonicIOS = "YOUR_SUPERSONIC_IOS_APP_KEY";
    public const string SuperSonicAndroid = "YOUR_SUPERSONIC_ANDROID_APP_KEY";
    [SerializeField] private string uniqueUserId ="gotdoll";


    private int currentAdmobShowCount = 1;


    private bool isRewardRespawn;
    public const bool RESPAWN_REWARD = true;
    public const bool COIN_REWARD = false;



    private bool isSeeVideoToTheEnd;
    private void Awake()
    {
        // The first instance to wake keeps the static reference, and later instances leave it
        // unchanged.
        if (Instance == null)
        {
            Instance = this;


        }
    }
    private void Start()
    {
        OnSonic();
    }
    public void OnSonic()
    {
        print("On");
        Supersonic.Agent.start();

        // Each call to OnSonic adds another subscription to every event, so calling it more than
        // once makes each handler run once per call.
        SupersonicEvents.onRewardedVideoInitSuccessEvent += RewardedVideoInitSuccessEvent;
        SupersonicEvents.onRewardedVideoInitFailEvent += RewardedVideoInitFailEvent;
        SupersonicEvents.onRewardedVideoAdOpenedEvent += RewardedVideoAdOpenedEvent;
        SupersonicEvents.onRewardedVideoAdClosedEvent += RewardedVideoAdClosedEvent;
        SupersonicEvents.onRewardedVideoAdRewardedEvent += RewardedVideoAdRewardedEvent;
        SupersonicEvents.onVideoAvailabilityChangedEvent += VideoAvailabilityChangedEvent;
        SupersonicEvents.onVideoStartEvent += VideoStartEvent;
        SupersonicEvents.onVideoEndEvent += VideoEndEvent;

        Supersonic.Agent.initRewardedVideo(SuperSonicAndroid, uniqueUserId);
        print("Sonic");
    }

    private void OnLevelWasLoaded()
    {

    }

    /// <summary>
    /// Forwards the app's pause and resume to the SDK so it can suspend and resume around
    /// backgrounding.
    /// </summary>
    private void OnApplicationPause(bool isPaused)
    {
        if (isPaused)
        {
            Supersonic.Agent.onPause();
        }
        else
        {
            Supersonic.Agent.onResume();
        }
    }

    public void ShowRewardVideo()
    {
        if (Supersonic.Agent.isRewardedVideoAvailable())
        {
            // Freezes gameplay while the ad plays; RewardedVideoAdClosedEvent sets the scale back
            // to 1. The fallback branch below shows without setting it to 0.
            Time.timeScale = 0;
            Supersonic.Agent.showRewardedVideo();

        }
        else
        {
            Supersonic.Agent.initRewardedVideo(SuperSonicAndroid, uniqueUserId);
            Supersonic.Agent.showRewardedVideo();
        }
    }
    void RewardedVideoAdRewardedEvent(SupersonicPlacement placement)
    {
        // The reward can be reported before the ad closes, so it is only recorded here and granted
        // in the close handler.
        isSeeVideoToTheEnd = true;
        print("ready reward");
    }

    void RewardedVideoAdClosedEvent()
    {
        Time.timeScale = 1;
        print("video close");
        // Rewards only a video that was watched to the end.
        if (isSeeVideoToTheEnd)
        {
            // Cleared before invoking so that a later close with no reward event cannot grant the
            // reward again.
            isSeeVideoToTheEnd = false;
            print("onReward call");
            onReward.Invoke();
        }
    }

    void RewardedVideoInitSuccessEvent()
    {
        print("RewardedVideoInitSuccessEvent");
    }

    void RewardedVideoInitFailEvent(SupersonicError error)
    {

        print("InterstitialLoadFailedEvent, code: " + error.getCode() + ", description : " + error.getDescription());
    }

    void RewardedVideoAdOpenedEvent()
    {
        print("RewardedVideoAdOpenedEvent");
    }

    void VideoAvailabilityChangedEvent(bool available)
    {
    }

    // These Events will get triggered when the video playing starts and ends.
    void VideoStartEvent()
    {
        print("VideoStartEvent");
        if (GameManager.Instance.BGMON)
        {
            // -80 dB is the mixer's floor and is effectively silent. The check on BGMON means that
            // music the player has switched off is not changed here.
            GameManager.Instance.Mixer.SetFloat("BGM", -80);
        }
    }

    void VideoEndEvent()
    {
        print("VideoEndEvent");
        if (GameManager.Instance.BGMON)
        {
            // 0 dB puts the exposed BGM parameter back at unity gain after the ad.
            GameManager.Instance.Mixer.SetFloat("BGM", 0);
        }
    }

    private void OnApplicationQuit()
    {

    }


}
