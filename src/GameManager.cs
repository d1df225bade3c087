/*
 * Keeps the game's lasting state on one surviving object: stage, options, upgrade levels, coins
 * and the sets of owned dolls and machines. Awake keeps only the first instance and loads from
 * ObscuredPrefs. It then connects the purchase, game service, ad and analytics clients; Start
 * applies the sound flags to the mixer. Other scripts change the public fields through Instance
 * and call Save. Save stores each set under indexed keys and the coin times as one comma-joined
 * string.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SA.Analytics.Google;
using SA.Common.Pattern;
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Serializable so each skin's colors and sprites can be filled in the Inspector as an element of
/// SkinList.
/// </summary>
[System.Serializable]
public class Skins
{
    //색
    public Color LabelColor, NumberColor, LabelColor2, PointColor, PauseColor, GlassColor,  InCaseColor, HoleColor1, HoleColor2, GearColor, HoleRoundColor, LineColor;


    //이미지
    public Sprite MachineImage, clawbody, clawarm, clawhand;

}

public class GameManager : MonoBehaviour
{
    public static GameManager Instance = null;

    /// <summary>
    /// Counts every GameManager that has ever woken. It only grows, so index 0 marks the very first
    /// instance.
    /// </summary>
    private static int COUNT;
    private int index;
    public AudioMixer Mixer;

    //Stage
    public int StageN;
    public int CurrentPoint;

    //Options
    public bool FXON;
    public bool BGMON;
    public int BestScore;
   
    //upgrades : 파워업,시간연장
    public int PowerLv;
    public int TimePlusLv;
    public int DollPlusLv;
    public int money;
    public int buyTimeLv;
    public int butLineLv;

    //etc
    public int Coin;
    public int SkinNumber;
    public Skins[] SkinList;

    public bool isNoAds;
    public bool ADsDoll;//광고인형을 잡았니

    public bool usechance;//광고볼 기회 사용했니

    public HashSet<int> mydoll = new HashSet<int>();
    public HashSet<int> mySpdoll = new HashSet<int>();
    public List<DateTime> coinTime = new List<DateTime>();

    public HashSet<int> myMachine = new HashSet<int>();

    public int bannerId;
    void Awake()
    {
        // Every later instance destroys itself before touching Instance, so scene reloads keep the
        // original object and its loaded state.
        index = COUNT;
        COUNT++;
        if (index != 0)
        {
            Destroy(this.gameObject);
            return;
        }
        DontDestroyOnLoad(this.gameObject);
        // Load does not set StageN, so it is raised to at least 1 here.
        if (StageN < 1)
        { StageN = 1; }
        Instance = this;

        Load();

        UM_InAppPurchaseManager.Client.Connect();
        Singleton<UM_GameServiceManager>.Instance.Connect();
        ShowBanner(false);
        UM_AdManager.LoadInterstitialAd();

        Manager.StartTracking();


    }

    /// <summary>
    /// Showing creates a new banner and stores its id. Hiding uses the stored id of the last banner
    /// created.
    /// </summary>
    public void ShowBanner(bool show)
    {
        if (show)
        {
            UM_AdManager.Init();
            bannerId = UM_AdManager.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
            UM_AdManager.ShowBanner(bannerId);
            Debug.Log("show banner");
        }
        else
        {
            UM_AdManager.HideBanner(bannerId);
            Debug.Log("hide banner");
        }
        
    }
    private void Start()
    {
      
        SetVol();
       
    }

    public void SetVol()
    {
        // The exposed mixer parameters are in decibels: 0 keeps the group at full level and -80 is
        // effectively silent.
        if (FXON)
        {
            Mixer.SetFloat("FX", 0);
        }
        else
        {
            Mixer.SetFloat("FX", -80f);
        }

        if (BGMON)
        {
            Mixer.SetFloat("BGM", 0);
        }
        else
        {
            Mixer.SetFloat("BGM", -80f);
        }
    }
    public void ResultUpdate(int currentScore)
    {
        // Removing the handler before adding it keeps exactly one subscription however often this
        // runs.
        UM_GameServiceManager.ActionScoreSubmitted -= HandleActionScoreSubmitted;
        UM_GameServiceManager.ActionScoreSubmitted += HandleActionScoreSubmitted;
        if (currentScore > BestScore)
        {
            BestScore = currentScore;
        }
        // The stored best, not this run's score, is submitted, so a weaker run resubmits the old
        // best.
        Singleton<UM_GameServiceManager>.Instance.SubmitScore("gotdoll_rank", BestScore);
        Save();
    }

    private void HandleActionScoreSubmitted(UM_LeaderboardResult res)
    {
        if (res.IsSucceeded)
        {
            UM_Score score = res.Leaderboard.GetCurrentPlayerScore();
            Debug.Log("Score submitted, new player high score: " + score.LongScore);
        }
        else
        {
            Debug.Log("Score submission failed: " + res.Error.Code + " / " + res.Error.Description);
        }
    }

    public void CoinAdd()
    {
        Coin++;
    }
   


    public void Load()
    {

        
        // A missing "myMachine0" key is treated as the first launch. Random.Range(0, 10) returns 0
        // to 9, so skin 0 is chosen one time in ten and skin 1 otherwise. The choice is saved at
        // once.
        if (ObscuredPrefs.HasKey("myMachine0").Equals(false))
        {
            if (UnityEngine.Random.Range(0, 10).Equals(0))
            {
                SkinNumber = 0; myMachine.Add(0);
                HashSave("myMachine",myMachine);
            }
            else
            {
                SkinNumber = 1; myMachine.Add(1);
                HashSave("myMachine", myMachine);
            }
            ObscuredPrefs.SetInt("skinNumber", SkinNumber);

        }else
        {
            HashLoad(myMachine, "myMachine");
            SkinNumber = ObscuredPrefs.GetInt("skinNumber");
        }

            if (ObscuredPrefs.HasKey("Coin").Equals(false))
        {
            Coin = 5;
            ObscuredPrefs.SetInt("Coin", Coin);
        }
        else
        {
            Coin = ObscuredPrefs.GetInt("Coin");
        }
 
        // HashLoad adds to the existing sets rather than replacing them.
        HashLoad(mydoll, "mydoll");
        HashLoad(mySpdoll, "mySpdoll");
        loadTIme();
        // Two keys are read for the same flag; the later "noads" read is the value kept.
        isNoAds = ObscuredPrefs.GetBool("NoAds", false);
         BestScore = ObscuredPrefs.GetInt("BestScore", 0);
        isNoAds = ObscuredPrefs.GetBool("noads", false);
        FXON = ObscuredPrefs.GetBool("FXON", true);
        BGMON = ObscuredPrefs.GetBool("BGMON", true);

     
    }

    public void Save()
    {
        ObscuredPrefs.SetInt("BestScore", BestScore);
      
        ObscuredPrefs.SetInt("skinNumber", SkinNumber);
        ObscuredPrefs.SetInt("Coin", Coin);
     
        ObscuredPrefs.SetBool("noads", isNoAds);
        
        ObscuredPrefs.SetBool("FXON", FXON);
        ObscuredPrefs.SetBool("BGMON", BGMON);


        HashSave("mydoll", mydoll);
        HashSave("mySpdoll", mySpdoll);
        HashSave("myMachine", myMachine);
        ListSave("coinTime", coinTime);

    }

    /// <summary>
    /// Every stored key is wiped, then Save writes back the in-memory values. The cleared sets stay
    /// empty, while score, coins, skin and sound flags keep their current values.
    /// </summary>
    public void Delete()
    {
        mydoll.Clear();
        mySpdoll.Clear();
        myMachine.Clear();
        ObscuredPrefs.DeleteAll();
        Save();
    }

    public void NoAdsPurchase()
    {
        isNoAds = true;
        ObscuredPrefs.SetBool("noads", isNoAds);    
    }

    void HashLoad(HashSet<int> hash,string SaveName)
    {
        // Reads name0, name1 and so on, stopping at the first missing index. With keys mydoll0 and
        // mydoll1 present, two entries load.
        for (int i = 0; ObscuredPrefs.HasKey(SaveName + i); i++)
        {
            hash.Add(ObscuredPrefs.GetInt(SaveName + i));
        }
        
          }



    /// <summary>
    /// Writes indices 0 to Count-1 in the set's iteration order, which HashLoad reads back in the
    /// same sequence.
    /// </summary>
    void HashSave(string SaveName, HashSet<int> hash)
    {
        int i = 0;
        foreach (int temp in hash)
        {
            ObscuredPrefs.SetInt( SaveName +  i, temp);
            i++;
        }
    }

    void ListSave(string SaveName, List<DateTime> list)
    {
        string[] values = new string[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
            // ToBinary keeps the DateTime's Kind with its ticks, and the invariant culture keeps
            // the digits parseable. An empty list saves an empty string.
            values[i] = list[i].ToBinary().ToString(CultureInfo.InvariantCulture);
        }
        ObscuredPrefs.SetString( SaveName, string.Join(",", values));
    }

    void loadTIme()
    {
        string saved = ObscuredPrefs.GetString("coinTime");

        // An empty or missing string leaves coinTime as it is. Parts that fail to parse are
        // skipped, so one bad entry doesn't lose the rest.
        if (!string.IsNullOrEmpty(saved))
        {
            List<DateTime> loaded = new List<DateTime>();
            foreach (string part in saved.Split(','))
            {
                long value;
                if (long.TryParse(part, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                {
                    loaded.Add(DateTime.FromBinary(value));
                }
            }
            coinTime = loaded;
        }
    }


 
}
