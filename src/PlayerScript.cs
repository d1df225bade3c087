/*
 * Runs one stage: the swinging claw and gears, the 60-second timer, the score against the stage
 * goal and the end panels. Start reads the stage and carried points from GameManager.Instance and
 * sets up the iTween swing; on stage 1 it also resets the run. StartMove stops the swing and hands
 * over to Claw. moveAgain and MoveafterReset bring the swing back and release isMoving. GetDoll
 * adds points; Update counts down and calls gameover, which offers one chance, ends the run, or
 * records the clear and advances StageN. Special mode skips the timer and ends through
 * specialOver.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using SA.Common.Pattern;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerScript : MonoBehaviour
{
    public GameObject ClawAnchor, Gear1, Gear2, Gear3;
    public iTween.EaseType RotateEase;
    public float ClawRotateT;//claw 기울어지는 속도
    public Vector3 ClawRotationStart; //claw 의 가장 처음 시작지점
    public GameObject Claw;
    public float ClawSpeed; //claw 의 움직이는 속도
    public float ClawShootDis; //claw 튀어나오는 거리
    public iTween.EaseType ClawEase; //claw 의 이동 방식

    public bool isMoving = false;
    public bool mustGet; //무조건 잡기

    public Text Times; //남은 시간 타이머
    public float localT;
    public bool start = false;

    public int Point;
    public Text Points,ScoreText;

    public Text Goals;
    public Text StageLabel;

    public GameObject readypanel, overpanel,chancepanel;
    public bool isover;

    public int StageNum;
    public int GoalPoint;
    public GameObject clearpanel;

    float R;
    public LabelEffect getLabel,pointadd;

    public int currenDollsNumber; //스테이지에 남아있는 인형 갯수

    public Text moneyLabel;
    public LabelEffect moneyadd;

    public HashSet<int> itemdone = new HashSet<int>();

    public GameObject ShopPanel;
    public GameObject GuideLine;

    public MachineSkin skin;
    public GameObject star;

    //special
    public bool isSpecial;
    /// <summary>
    /// Set by the first StartMove in special mode, which allows only one grab.
    /// </summary>
    public bool justonce;

    public int spdollN;
    public string spdollname;

    public List<Sprite> spdolls = new List<Sprite>();


    private void Awake()
    {

        readypanel.SetActive(true);
        overpanel.SetActive(false);
        clearpanel.SetActive(false);
        chancepanel.SetActive(false);
        GameManager.Instance.Save();
        // Machine 2 is granted whenever the player arrives with zero coins; repeats add nothing to
        // the set.
        if(GameManager.Instance.Coin.Equals(0))
        { GameManager.Instance.myMachine.Add(2); }

    }
   
    private void Start()
    {
        //초기화
        R = ClawRotationStart.z / ClawRotateT; //기울여질 각도
        iTween.RotateFrom(ClawAnchor, iTween.Hash("rotation", ClawRotationStart, "easetype", RotateEase, "looptype", "pingpong", "time", ClawRotateT, "islocal", true));
        iTween.RotateAdd(Gear1, iTween.Hash("z", R, "easetype", RotateEase, "looptype", "pingpong", "time", ClawRotateT, "islocal", true));
        iTween.RotateAdd(Gear2, iTween.Hash("z", -R * 2, "easetype", RotateEase, "looptype", "pingpong", "time", ClawRotateT, "islocal", true));
        iTween.RotateAdd(Gear3, iTween.Hash("z", -R * 2, "easetype", RotateEase, "looptype", "pingpong", "time", ClawRotateT, "islocal", true));

        //게임스타트하면 이동하는 모습
        iTween.MoveFrom(ClawAnchor, iTween.Hash("y", 1, "time", 1, "islocal", true));
        iTween.MoveFrom(Gear1, iTween.Hash("y", 1, "time", 1, "islocal", true));
        iTween.MoveFrom(Gear2, iTween.Hash("y", 1, "time", 1, "islocal", true));
        iTween.MoveFrom(Gear3, iTween.Hash("y", 1, "time", 1, "islocal", true));

        //시간
        localT = 60;

        //포인트 UI 초기화
        Point = 0;

        // Points carry over through CurrentPoint, so a stage can begin already at or past its
        // goal, which goalPass then shows.
        if(GameManager.Instance.CurrentPoint!=0)
        {
            Point = GameManager.Instance.CurrentPoint;
        }
        Points.text = Point.ToString();

        //골
        StageNum = GameManager.Instance.StageN;
        StageLabel.text = GameManager.Instance.StageN.ToString();
        GoalPoint = GoalFunc(StageNum);
        Goals.text = GoalPoint.ToString();

        overpanel.SetActive(false);
        clearpanel.SetActive(false);
        star.SetActive(false);
        goalPass();
        // Stage 1 starts a new run, resetting carried points, money, upgrade levels, the ad-doll
        // flag and the one-time chance. Later normal stages open the shop instead.
        if (StageNum.Equals(1))
        {
            GameManager.Instance.CurrentPoint = 0;
            GameManager.Instance.ADsDoll = false;
            Time.timeScale = 1;
            GameManager.Instance.money = 0;

            GameManager.Instance.PowerLv = 0;
            GameManager.Instance.TimePlusLv = 0;
            GameManager.Instance.DollPlusLv = 0;
            GameManager.Instance.butLineLv=0;
            GameManager.Instance.buyTimeLv=0;
            ShopPanel.SetActive(false);
            GameManager.Instance.usechance = false;
        }
        else if(isSpecial.Equals(false))
        {ShopPanel.SetActive(true); }

        moneyLabel.text = GameManager.Instance.money.ToString();


        GameManager.Instance.ShowBanner(true);
    }

   
    public void goalPass()
    {
        if(GoalPoint <= Point)
        {star.SetActive(true);
            iTween.RotateFrom(star, iTween.Hash("z", 180, "easetype", iTween.EaseType.easeOutSine, "time", 1));
            iTween.PunchScale(ScoreText.gameObject ,Vector3.one*1.2f,1); }
    }


    /// <summary>
    /// The goal grows quadratically. Stage 1 needs 350, stage 2 needs 700 + 180 = 880, and stage 3
    /// needs 1050 + 540 = 1590.
    /// </summary>
    private int GoalFunc(int n)
    {
        return 350 * n + 90 * (n * n - n);
    }




    public void StartMove()
    {
        // Ignored while the claw is moving or after the single special-mode grab. Stopping the
        // tweens freezes the claw at its current angle before Claw.StartMove runs.
        if (justonce == false)
        {
            if (isMoving.Equals(false))
            {
                isMoving = true;
                iTween.Stop(ClawAnchor);
                iTween.Stop(Gear1);
                iTween.Stop(Gear2);
                iTween.Stop(Gear3);
                Claw.GetComponent<Claw>().StartMove();

                if(isSpecial.Equals(true))
                {
                    justonce = true;
                }
            }
            }
        
    }

    /// <summary>
    /// Returns the claw to its start angle in 0.2 s and turns the gears by -R, 2R and 2R. isMoving
    /// stays true until the oncomplete calls MoveafterReset, so StartMove is ignored during the
    /// reset.
    /// </summary>
    public void moveAgain()
    {
        iTween.Stop(Gear1);
        iTween.Stop(Gear2);
        iTween.Stop(Gear3);
        iTween.RotateTo(ClawAnchor, iTween.Hash("z", ClawRotationStart.z, "easetype", RotateEase, "time", 0.2f, "looptype", "none", "islocal", true, "oncompletetarget", this.gameObject, "oncomplete", "MoveafterReset"));
        iTween.RotateAdd(Gear1, iTween.Hash("z", -R, "easetype", RotateEase, "looptype", "none", "time", 0.2f, "islocal", true));
        iTween.RotateAdd(Gear2, iTween.Hash("z", R * 2, "easetype", RotateEase, "looptype", "none", "time", 0.2f, "islocal", true));
        iTween.RotateAdd(Gear3, iTween.Hash("z", R * 2, "easetype", RotateEase, "looptype", "none", "time", 0.2f, "islocal", true));
    }

    void MoveafterReset()
    {
        isMoving = false;
        iTween.Stop(Gear1);
        iTween.Stop(Gear2);
        iTween.Stop(Gear3);
        // The swing restarts toward the negated start rotation, ping-ponging with the gears as set
        // up in Start.
        iTween.RotateTo(ClawAnchor, iTween.Hash("rotation", -ClawRotationStart, "easetype", RotateEase, "looptype", "pingpong", "time", ClawRotateT, "islocal", true));
        iTween.RotateAdd(Gear1, iTween.Hash("z", R, "easetype", RotateEase, "looptype", "pingpong", "time", ClawRotateT, "islocal", true));
        iTween.RotateAdd(Gear2, iTween.Hash("z", -R * 2, "easetype", RotateEase, "looptype", "pingpong", "time", ClawRotateT, "islocal", true));
        iTween.RotateAdd(Gear3, iTween.Hash("z", -R * 2, "easetype", RotateEase, "looptype", "pingpong", "time", ClawRotateT, "islocal", true));
    }


    public void getSet(bool value)
    {
        Debug.Log(value);
        mustGet = value;
    }

    public void GetDoll(int p,string N) //인형 가져오기
    {
        //점수를 올리고
        Point += p;
        Points.text = Point.ToString();

        getLabel.CrossFade("You Got "+N+"!");
        pointadd.CrossFade("+"+p.ToString());
        // When the last doll is taken, the timer is set to 0. While the timer runs, Update then
        // ticks it below zero and ends the stage.
        currenDollsNumber--;
        if (currenDollsNumber <= 0)
        {
            localT = 0;
        }

    }

    
   public void specialOver()
    { AcheiveCheck();
        GetComponent<AudioSource>().enabled = false;
        GameManager.Instance.ShowBanner(false);
        skin.clear();
        // spdollname is filled by Doll.Get in special mode, so a non-empty name means a doll was
        // caught.
        if (spdollname != string.Empty)
        {
            clearpanel.SetActive(true);
        }
        else
        {
            overpanel.SetActive(true);
        }
    }


    void gameover()
    {
        GameManager.Instance.ShowBanner(false);
        // isover stops the countdown so gameover runs only once; localT 0 keeps the display at 0.
        isover = true;
        localT = 0;
        GameManager.Instance.ResultUpdate(Point);//최대 점 업데이트(로컬 플레이어)
        AcheiveCheck();
        
        if (Point< GoalPoint)
        {
            // Falling short offers the chance panel once per run. usechance is cleared only on
            // stage 1, so a second failure goes straight to the over panel.
            if(GameManager.Instance.usechance.Equals(false))
            {
                chancepanel.SetActive(true);
                GameManager.Instance.usechance = true;
            }
            else { overpanel.SetActive(true); }
        }
        else
        {
            // themeadd reads StageNum, the stage just cleared, because StageN is only incremented
            // afterwards.
            themeadd();
            skin.clear();
            GameManager.Instance.StageN++;
            GameManager.Instance.CurrentPoint = Point;
            clearpanel.SetActive(true);
            // Surplus points become money: 1000 points against a goal of 880 adds 120.
            int p = Point- GoalPoint;
            GameManager.Instance.money += p;
            if(p>0)
            { moneyadd.CrossFade("+"+p.ToString()); }

            moneyLabel.text = GameManager.Instance.money.ToString();
        }
        //게임오버이면 소리 끄기
        GetComponent<AudioSource>().enabled = false;
    }

    public void onSound()
    {
        GetComponent<AudioSource>().enabled = true;
    }

  
    /// <summary>
    /// Continues after the chance panel with 20 more seconds. Clearing isover lets Update resume
    /// the countdown.
    /// </summary>
    public void chance()
    {
        localT += 20;
        isover = false;
        chancepanel.SetActive(false);
    }
  

    void AcheiveCheck()
    {
        // The thresholds are strict: more than 72 means at least 73 dolls. Each test is
        // independent, so every lower achievement is unlocked again on each call.
        if(GameManager.Instance.mydoll.Count>72)
        { Singleton<UM_GameServiceManager>.Instance.UnlockAchievement("gotdoll_alldoll"); }
        if (GameManager.Instance.mydoll.Count > 49)
        { Singleton<UM_GameServiceManager>.Instance.UnlockAchievement("gotdoll_50doll"); }
        if (GameManager.Instance.mydoll.Count > 19)
        { Singleton<UM_GameServiceManager>.Instance.UnlockAchievement("gotdoll_20doll"); }
        if (GameManager.Instance.mydoll.Count > 9)
        { Singleton<UM_GameServiceManager>.Instance.UnlockAchievement("gotdoll_10doll"); }
        if (GameManager.Instance.mydoll.Count > 4)
        { Singleton<UM_GameServiceManager>.Instance.UnlockAchievement("gotdoll_5doll"); }
        if( GameManager.Instance.mySpdoll.Count > 16)
        { Singleton<UM_GameServiceManager>.Instance.UnlockAchievement("gotdoll_allspdoll"); }
        if (GameManager.Instance.mySpdoll.Count > 0)
        { Singleton<UM_GameServiceManager>.Instance.UnlockAchievement("gotdoll_spdoll"); }
    }
    

    /// <summary>
    /// Prepares a fresh run from stage 1 with no carried points; Start resets the rest when stage 1
    /// loads.
    /// </summary>
    public void Reset()
    {
        GameManager.Instance.CurrentPoint = 0;
        GameManager.Instance.StageN = 1;
        GameManager.Instance.ShowBanner(false);
    }

    void themeadd()
    {
        if (StageNum.Equals(10))
        { GameManager.Instance.myMachine.Add(3); }
        if (StageNum.Equals(30))
        { GameManager.Instance.myMachine.Add(4); }
        if(StageNum.Equals(5))
        {
            Singleton<UM_GameServiceManager>.Instance.UnlockAchievement("gotdoll_clear5");
        }
        if (StageNum.Equals(10))
        { Singleton<UM_GameServiceManager>.Instance.UnlockAchievement("gotdoll_clear10"); }
        if (StageNum.Equals(50))
        { Singleton<UM_GameServiceManager>.Instance.UnlockAchievement("gotdoll_clear50"); }
    }
    /// <summary>
    /// Special mode skips the timer. Otherwise time drops only once start is set and before the
    /// stage is over, and the first frame below zero calls gameover. FloorToInt shows 59 for 59.7.
    /// </summary>
    private void Update()
    {
        if(isSpecial.Equals(false))
        {
            //타이머
            if (start && !isover)
            {
                localT -= Time.deltaTime;
            }
            if (localT < 0 && !isover)
            {
                gameover();
            }
            Times.text = Mathf.FloorToInt(localT).ToString();
        }
    }
}
