/*
 * Shows a cross-promotion panel. Awake, unless Utils.isC4Mod returns true, posts requestValue as
 * game_id, reads an image link and a store URL from the JSON reply, then downloads the image. Once
 * the image arrives, it reveals the buttons and starts the slide-in Tween. Start hides everything
 * first. Once per process, and only when the network is reachable, it either activates the canvas
 * because a saved countdown has reached zero or lowers that countdown. goMarket opens the stored
 * URL, and quit hides the canvas.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using Unity.Lang;
using Boomlagoon.JSON;
using CodeStage.AntiCheat.ObscuredTypes;

public class CrossMarketingManager : MonoBehaviour
{
    [Header("---------------Go and Talk Sam---------------")]
    public int requestValue;
    /// <summary>
    /// Static, so it survives scene reloads and the countdown step runs only once per launch.
    /// </summary>
    public static bool checkLogin = false;

    [Header("----------------------------------------------")]
    public RawImage img;
    public GameObject crossCanvas;
    public GameObject buttonX;
    public GameObject buttonCheck;
    private string MarketURL;
    private const string REQUEST_KEY = "game_id";
    public string GET_DATA_URL = "http://203.0.113.10/get_url";

    [Range(0, 10)]
    public int willShowAfterRetension = 5;
    private const string WILL_SHOW_AFTER_RETENSION_KEY = "ShowAfterRetension";

    public AnimationCurve animCurve;

    void Awake()
    {
        if (!Utils.isC4Mod())
            StartCoroutine(post());
    }

    IEnumerator post()
    {
        WWWForm form = new WWWForm();
        form.AddField(REQUEST_KEY, requestValue);

        WWW www = new WWW(GET_DATA_URL, form);
        yield return www;

        // On error the failure is only logged, so the buttons stay hidden and MarketURL keeps its
        // default null.
        if (www.error == null)
        {
            JSONObject Data = JSONObject.Parse(www.text);
            StartCoroutine(getTexture(Data.GetString("game_img")));
            MarketURL = Data.GetString("game_android_url");
        }
        else
            Debug.LogError("WWW Error: " + www.error);
        www.Dispose();
    }


    IEnumerator getTexture(string link)
    {
        WWW www = new WWW(link);
        yield return www;
        if (www.error == null)
        {
            img.texture = www.texture;
            buttonX.SetActive(true);
            buttonCheck.SetActive(true);
            StartCoroutine(Tween());
        }

        else
            yield return null;
        www.Dispose();
    }

    void Start()
    {
        // post yields on its request before any reply is handled, so this hiding runs before
        // getTexture can reveal the buttons.
        hideCanvasBeforeCrossMarketingReady();

        if (!checkLogin)
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                if (getwillShowAfterRetensionPref() <= 0)
                {
                    crossCanvas.gameObject.SetActive(true);
                }
                else
                {
                    decreaseShowAfterRetensionPref();
                }
            }
            checkLogin = true;
        }
    }

    /// <summary>
    /// The curve is sampled at elapsed time over 0.6 s, so after 0.3 s it reads the key at 0.5.
    /// LerpUnclamped lets curve values above 1 overshoot the centre.
    /// </summary>
    IEnumerator Tween()
    {
        Vector3 startpos = crossCanvas.transform.localPosition;
        Vector3 endpos = Vector3.zero;
        float intervalTime = 0.6f;
        float totalTime = 0;

        // The loop never exits, so once 0.6 s pass it keeps applying the curve's value past its
        // last key each frame.
        while (true)
        {
            totalTime += Time.deltaTime;
            float animRatio = animCurve.Evaluate(totalTime / intervalTime);
            crossCanvas.transform.localPosition = Vector3.LerpUnclamped(startpos, endpos, animRatio);

            yield return null;
        }
    }

    void hideCanvasBeforeCrossMarketingReady()
    {
        crossCanvas.gameObject.SetActive(false);
        buttonX.SetActive(false);
        buttonCheck.SetActive(false);
    }

    public void goMarket()
    {
        Application.OpenURL(MarketURL);
    }

    public void quit()
    {
        crossCanvas.SetActive(false);
    }

    /// <summary>
    /// Stores willShowAfterRetension the first time, so later reads return the persisted countdown.
    /// </summary>
    int getwillShowAfterRetensionPref()
    {
        if (!ObscuredPrefs.HasKey(WILL_SHOW_AFTER_RETENSION_KEY))
            ObscuredPrefs.SetInt(WILL_SHOW_AFTER_RETENSION_KEY, willShowAfterRetension);

        return ObscuredPrefs.GetInt(WILL_SHOW_AFTER_RETENSION_KEY);
    }

    /// <summary>
    /// With the default 5, launches one to five lower it to 0 and the sixth shows the panel. Start
    /// calls this only while the value is above zero, so it never goes negative, and the panel then
    /// appears on every later launch.
    /// </summary>
    void decreaseShowAfterRetensionPref()
    {
        if (!ObscuredPrefs.HasKey(WILL_SHOW_AFTER_RETENSION_KEY))
                    ObscuredPrefs.SetInt(WILL_SHOW_AFTER_RETENSION_KEY, willShowAfterRetension);

        int temp = ObscuredPrefs.GetInt(WILL_SHOW_AFTER_RETENSION_KEY);
        temp -= 1;

        ObscuredPrefs.SetInt(WILL_SHOW_AFTER_RETENSION_KEY, temp);
    }
}
