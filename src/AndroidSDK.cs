/*
 * Bridges the game to the Android host activity and to the ZYTools component on the same object.
 * One instance, registered in Awake, forwards payment, login, banner, interstitial, video, splash,
 * toast and event requests to the current Unity player activity by Java method name, and offers
 * public string-argument methods that the native side calls back into. Online parameters from
 * ZYTools arrive through kOnGetParamBack, and GetParam uses them to overwrite the static ad
 * switches, rate-dialog texts and limits. Ad and rating requests store a one-shot callback that
 * the matching callback method invokes once and then clears, while first start time, play minutes,
 * rated state and a countdown persist in PlayerPrefs.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// RequireComponent keeps a ZYTools on this GameObject, so the GetComponent fallback in Awake finds
/// one when the zyTools field is left unassigned.
/// </summary>
[RequireComponent(typeof(ZYTools))]
public class AndroidSDK : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. Instance and the static properties below dereference it, so they cannot be
    /// used before Awake has run.
    /// </summary>
    private static AndroidSDK _instance;
    public ZYTools zyTools;
    /// <summary>
    /// Passed as the first argument to zyTools.Init.
    /// </summary>
    public string zyKey;
    /// <summary>
    /// Only OpenPause sets this. While it is false, OnApplicationPause shows no ads on resume.
    /// </summary>
    private bool isPause;
    /// <summary>
    /// Holds the callback from the latest Call_Pay that received a non-null one. PayCallBack
    /// invokes it without clearing it, so it is reused for later payments.
    /// </summary>
    public AndroidSDKGameEvent<string> PayEvent;
    /// <summary>
    /// One-shot interstitial callback. OnInterstitialAdClick invokes it once and sets it to null.
    /// </summary>
    public AndroidSDKGameEvent<bool> onAdByCallBack;
    /// <summary>
    /// One-shot video callback. OnVideoAdCallBack invokes it once and sets it to null.
    /// </summary>
    public AndroidSDKGameEvent<bool> onVideoAdCallBack;
    public AndroidSDKGameEvent<bool> onRateSuccess;
    /// <summary>
    /// Time of the last resume. Pause and quit add the whole minutes since then to RunTime.
    /// </summary>
    private DateTime start;
    public AndroidSDKGameEvent AddParamCallBack;
    /// <summary>
    /// InterstitialIfShow tests this value modulo InterstitialNumber + 1. This class never changes
    /// it.
    /// </summary>
    public static int TheGameSession;
    [NonSerialized]
    public bool videoLoadAd;
    [NonSerialized]
    public bool if_timing;
    /// <summary>
    /// Collects Time.deltaTime until one second has passed, then Update_ThreeMinutes takes one
    /// second off timing.
    /// </summary>
    private float nexttime;
    [NonSerialized]
    public int starttime;
    /// <summary>
    /// Seconds left on the countdown. ShowTime formats it.
    /// </summary>
    private int timing;
    private string firstStartTime;
    private int runTime;
    /// <summary>
    /// Counts the rating prompts shown in this run. It is not persisted, so it starts at zero on
    /// every launch.
    /// </summary>
    private int rateCountOnDay;
    private bool isRated;
    private bool banner_succ;
    /// <summary>
    /// Seconds left before Update_BannerIsShow retries the banner. Because it starts at 0, the
    /// first call shows the banner at once.
    /// </summary>
    private float bannertime;
    /// <summary>
    /// Time the app was suspended. On resume it gives the length of the pause.
    /// </summary>
    private DateTime dt = DateTime.Now;
    [NonSerialized]
    public int propstime = 10;
    /// <summary>
    /// Seconds between banner retries.
    /// </summary>
    private float bannernexttime = 10f;

    /// <summary>
    /// Default rating-dialog texts. IsTranslate chooses between the CN and EN sets, and GetParam
    /// replaces each one that has a non-empty online value.
    /// </summary>
    public static string RateTitleCN = "玩的开心吗？";
    public static string RateTextCN = "给我们一个评价吧，祝你好运！\n";
    public static string RateYesButCN = "现在就去";
    public static string RateNoButCN = "以后再说";
    public static string RateSuccButCN = "感谢您的评价";
    public static string RateTitleEN = "RATE US！";
    public static string RateTextEN = "Please give us a review.And good luck！\n";
    public static string RateYesButEN = "GO";
    public static string RateNoButEN = "No";
    public static string RateSuccButEN = "Thank you for your comment.";
    /// <summary>
    /// Default limits and ad switches, kept as strings and replaced by GetParam when online values
    /// arrive. Each ad switch turns on only when it equals "1", so the "0" defaults keep banner,
    /// interstitial and video off until then.
    /// </summary>
    public static string TIME_INTERVAL = "30";
    public static string RateNumber = "3";
    public static string BANNER = "0";
    public static string INTERSTITIAL = "0";
    public static string VIDEO = "0";
    /// <summary>
    /// Format is "start-end" hour ranges joined by '|', e.g. "0-24" or "9-12|20-22". JudgeTimeRange
    /// reads it.
    /// </summary>
    public static string TIME_RANGE = "0-24";
    /// <summary>
    /// A value of zero or below, or any unparsable value, lets InterstitialIfShow return true every
    /// time.
    /// </summary>
    public static string InterstitialNumber = "-1";
    public static string PropsTime = "10";

    /// <summary>
    /// Chooses the unit that TDOA returns.
    /// </summary>
    public enum _time
    {
        days = 0,
        housrs = 1,
        minutes = 2,
        seconds = 3,
    }

    public static AndroidSDK Instance
    {
        get { return _instance; }
    }

    /// <summary>
    /// Removes the three handlers added in Awake, so ZYTools no longer calls into this component
    /// after it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        zyTools.kOnGetParamBack -= OnGetParamSuccess;
        zyTools.kOnRateBlock -= OnRateSuccess;
        zyTools.kOnGetParamError -= OnGetParamError;
    }

    void OnGetParamError(string errorMessage)
    {
        Debug.Log("在线参数错误：" + errorMessage);
    }

    void OnGetParamSuccess(string msg)
    {
        Debug.Log("在线参数：" + msg);
        // The values are read only now that ZYTools has reported them.
        GetParam();
    }

    void OnRateSuccess()
    {
        RateSuccess();
    }

    /// <summary>
    /// _instance is assigned first because the FirstStartTime setter dereferences Instance. ZYTools
    /// is initialised, and its ad SDK set up, before the handlers are attached.
    /// </summary>
    void Awake()
    {
        _instance = this;
        // The setter writes only when no stored value exists. So this records the first launch
        // once and turns on if_timing only on that launch.
        FirstStartTime = DateTime.Now.ToString();
        if (zyTools == null)
        {
            zyTools = GetComponent<ZYTools>();
        }
        zyTools.Init(zyKey, "android", string.Empty);
        zyTools.InitAdsdk();
        zyTools.kOnGetParamBack += OnGetParamSuccess;
        zyTools.kOnRateBlock += OnRateSuccess;
        zyTools.kOnGetParamError += OnGetParamError;
    }

    void Start()
    {
        // Runs after every Awake, so the analytics start and the native Login call happen once
        // ZYTools is initialised.
        Umeng.Analytics.Start();
        Instance.CAll_Login();
    }

    void Update()
    {
    }

    /// <summary>
    /// On pause, adds the minutes since the last resume to RunTime and saves the countdown. On
    /// resume, reloads the countdown flag and value and restarts the clock. Only when OpenPause has
    /// enabled it does the pause length choose a resume ad.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            // The cast truncates, so a 90-second session adds 1 minute.
            RunTime += (int)(DateTime.Now - start).TotalMinutes;
            SetTiming(timing);
        }
        else
        {
            if_timing = PlayerPrefs.HasKey("if_timing") && PlayerPrefs.GetInt("if_timing") == 1;
            timing = GetTiming();
            start = DateTime.Now;
        }
        if (isPause)
        {
            if (pause)
            {
                Debug.Log("挂起");
                dt = DateTime.Now;
            }
            else
            {
                // Example: a 15 s pause shows an interstitial with no callback, a 25 s pause shows
                // the splash, and an 8 s pause shows nothing. Resetting dt after each ad measures
                // the next pause from that point.
                TimeSpan pausedSpan = DateTime.Now - dt;
                Debug.Log("挂起时间: " + pausedSpan.TotalSeconds);
                if (pausedSpan.TotalSeconds > 10d && pausedSpan.TotalSeconds <= 20d)
                {
                    Debug.Log("Android_挂起插屏");
                    Instance.CAll_ShowInterstitialAd(null);
                    dt = DateTime.Now;
                }
                else if (pausedSpan.TotalSeconds > 20d)
                {
                    Debug.Log("Android_挂起开屏");
                    Instance.CAll_ShowOpenAd();
                    dt = DateTime.Now;
                }
            }
        }
        else
        {
            Debug.Log("1");
        }
    }

    /// <summary>
    /// Only "1" changes the flag, so resume ads can be turned on here but never turned off.
    /// </summary>
    public void OpenPause(string str)
    {
        if (str.Equals("1"))
        {
            isPause = true;
        }
    }

    /// <summary>
    /// Looks up UnityPlayer.currentActivity and calls the Java "ShowSplash" method on it. The
    /// bridge methods below follow the same pattern, and off Android, or if the call fails, the
    /// exception is logged or swallowed.
    /// </summary>
    public void CAll_ShowOpenAd()
    {
        try
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("ShowSplash");
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
    }

    /// <summary>
    /// Adds the session's minutes on quit as well, since a quit may come with no pause before it.
    /// </summary>
    void OnApplicationQuit()
    {
        RunTime += (int)(DateTime.Now - start).TotalMinutes;
        SetTiming(timing);
    }

    /// <summary>
    /// The three overloads differ only in how many arguments reach the Java "Pay" method. A null
    /// callback keeps the previous PayEvent, and any exception is swallowed without a log.
    /// </summary>
    public void Call_Pay(string money, string verification, string productid, string paytype, AndroidSDKGameEvent<string> PayCallBack)
    {
        try
        {
            if (PayCallBack != null)
            {
                PayEvent = PayCallBack;
            }
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("Pay", money, verification, productid, paytype);
        }
        catch (Exception)
        {
        }
    }

    public void Call_Pay(string money, string verification, string productid, AndroidSDKGameEvent<string> PayCallBack)
    {
        try
        {
            if (PayCallBack != null)
            {
                PayEvent = PayCallBack;
            }
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("Pay", money, verification, productid);
        }
        catch (Exception)
        {
        }
    }

    public void Call_Pay(string money, string verification, AndroidSDKGameEvent<string> PayCallBack)
    {
        try
        {
            if (PayCallBack != null)
            {
                PayEvent = PayCallBack;
            }
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("Pay", money, verification);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Called once from Start.
    /// </summary>
    void CAll_Login()
    {
        try
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("Login");
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Asks the native side to quit. AppQuit(string) is the matching call back into Unity.
    /// </summary>
    public void CAll_AppQuit()
    {
        try
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("AppQuit");
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    /// <summary>
    /// Calls the native side only when BANNER is "1". Otherwise it does nothing.
    /// </summary>
    public void CAll_ShowBannerAd()
    {
        try
        {
            if (BANNER.Equals("1"))
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                activity.Call("ShowBannerAd");
            }
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    public void CAll_DestroyBannerAd()
    {
        try
        {
            if (BANNER.Equals("1"))
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                activity.Call("DestroyBannerAd");
            }
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    /// <summary>
    /// The "0" or "1" argument tells the native side whether a result is expected. When
    /// interstitials are off, a supplied callback is answered at once with false, so the caller
    /// still gets a reply. When they are off and no callback is given, nothing happens.
    /// </summary>
    public void CAll_ShowInterstitialAd(AndroidSDKGameEvent<bool> interstitialAdByCallBack)
    {
        try
        {
            if (interstitialAdByCallBack != null)
            {
                onAdByCallBack = interstitialAdByCallBack;
            }
            if (INTERSTITIAL.Equals("1"))
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                // A null argument leaves any earlier onAdByCallBack in place. That callback still
                // fires when the native side next reports a click.
                if (interstitialAdByCallBack == null)
                {
                    Debug.Log("插屏回调为空");
                    activity.Call("ShowInterstitialAd", "0");
                }
                else
                {
                    Debug.Log("插屏回调执行");
                    onAdByCallBack = interstitialAdByCallBack;
                    activity.Call("ShowInterstitialAd", "1");
                }
            }
            else if (interstitialAdByCallBack != null)
            {
                OnInterstitialAdClick("0");
            }
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    /// <summary>
    /// When video is off, or no ad has loaded yet, the stored callback is answered at once with
    /// false instead of showing an ad.
    /// </summary>
    public void CAll_ShowVideoAd(AndroidSDKGameEvent<bool> videoAdByCallBack)
    {
        try
        {
            if (videoAdByCallBack != null)
            {
                onVideoAdCallBack = videoAdByCallBack;
            }
            if (VIDEO.Equals("1"))
            {
                if (videoLoadAd)
                {
                    AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                    AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                    activity.Call("ShowVideoAd");
                }
                else
                {
                    OnVideoAdCallBack("0");
                }
            }
            else if (videoAdByCallBack != null)
            {
                OnVideoAdCallBack("0");
            }
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    /// <summary>
    /// Asks the native side to load a video only when video is on and none is loaded yet.
    /// VideoInitSucc reports the result.
    /// </summary>
    void Call_InitVideoAd()
    {
        try
        {
            if (VIDEO.Equals("1") && !videoLoadAd)
            {
                AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
                AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                activity.Call("InitVideoAd");
            }
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    public void ShowToast(string text)
    {
        try
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("ShowToast", text);
        }
        catch (Exception e)
        {
            Debug.Log(e);
        }
    }

    /// <summary>
    /// Called by the native side. The argument is ignored.
    /// </summary>
    public void AppQuit(string str)
    {
        Application.Quit();
    }

    /// <summary>
    /// Forwards the native payment result string unchanged to the stored payment callback.
    /// </summary>
    public void PayCallBack(string succ)
    {
        if (PayEvent != null)
        {
            PayEvent.Invoke(succ);
        }
    }

    /// <summary>
    /// Restores Time.timeScale to 1 whatever the result. Then it maps "1" to true and any other
    /// string to false, and clears the callback so it fires only once.
    /// </summary>
    public void OnInterstitialAdClick(string click)
    {
        Time.timeScale = 1f;
        if (onAdByCallBack != null)
        {
            if ("1".Equals(click))
            {
                onAdByCallBack.Invoke(true);
            }
            else
            {
                onAdByCallBack.Invoke(false);
            }
            onAdByCallBack = null;
        }
    }

    /// <summary>
    /// Same contract as OnInterstitialAdClick, for the video callback.
    /// </summary>
    public void OnVideoAdCallBack(string show)
    {
        Time.timeScale = 1f;
        if (onVideoAdCallBack != null)
        {
            if ("1".Equals(show))
            {
                onVideoAdCallBack.Invoke(true);
            }
            else
            {
                onVideoAdCallBack.Invoke(false);
            }
            onVideoAdCallBack = null;
        }
    }

    /// <summary>
    /// While video is off, load reports are ignored and videoLoadAd keeps its value.
    /// </summary>
    public void VideoInitSucc(string succ)
    {
        if (VIDEO.Equals("1"))
        {
            videoLoadAd = "1".Equals(succ);
        }
    }

    /// <summary>
    /// A proactive request always opens the dialog. Otherwise CommentWhether must allow it, and
    /// when it doesn't, an interstitial may be shown instead, subject to InterstitialIfShow.
    /// </summary>
    public void Rate(AndroidSDKGameEvent<bool> callback, bool proactive)
    {
        Debug.Log("Rate:" + proactive);
        try
        {
            if (!proactive && !CommentWhether())
            {
                if (InterstitialIfShow())
                {
                    CAll_ShowInterstitialAd(null);
                }
                return;
            }
            if (IsTranslate())
            {
                zyTools.RateWithTip(RateTitleCN, RateTextCN, RateYesButCN, RateNoButCN, RateSuccButCN);
            }
            else
            {
                zyTools.RateWithTip(RateTitleEN, RateTextEN, RateYesButEN, RateNoButEN, RateSuccButEN);
            }
            // The callback is stored only after RateWithTip returns. If that call throws, the
            // callback is never stored and never invoked.
            if (callback != null)
            {
                onRateSuccess = callback;
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// Reached through kOnRateBlock. It marks the game rated only while a rating callback is
    /// pending, and it invokes that callback once.
    /// </summary>
    public void RateSuccess()
    {
        if (onRateSuccess != null)
        {
            IsRated = true;
            onRateSuccess.Invoke(true);
            onRateSuccess = null;
        }
    }

    /// <summary>
    /// Returns the absolute gap between the two times, so argument order does not matter. Days is
    /// the whole-day component, and the other units truncate the totals, e.g. 90 minutes apart
    /// gives 90 minutes or 1 hour.
    /// </summary>
    int TDOA(DateTime starttime, DateTime endtime, _time time)
    {
        TimeSpan startSpan = new TimeSpan(starttime.Ticks);
        TimeSpan endSpan = new TimeSpan(endtime.Ticks);
        TimeSpan difference = startSpan.Subtract(endSpan).Duration();
        switch (time)
        {
            case _time.days:
                return difference.Days;
            case _time.housrs:
                return (int)difference.TotalHours;
            case _time.minutes:
                return (int)difference.TotalMinutes;
            case _time.seconds:
                return (int)difference.TotalSeconds;
            default:
                return -1;
        }
    }

    /// <summary>
    /// Example with the defaults "30" and "3": 45 minutes after the first start, the first three
    /// calls return true and raise rateCountOnDay, and the fourth returns false. Unparsable online
    /// values fall back to 30 minutes and 3 prompts.
    /// </summary>
    bool CommentWhether()
    {
        if (!IsRated)
        {
            // FirstStartTime is stored with DateTime.ToString and parsed back here with
            // Convert.ToDateTime, both in the current culture.
            int elapsedMinutes = TDOA(Convert.ToDateTime(FirstStartTime), DateTime.Now, _time.minutes);
            int parsed;
            int interval = int.TryParse(TIME_INTERVAL, out parsed) ? parsed : 30;
            int maxCount = int.TryParse(RateNumber, out parsed) ? parsed : 3;
            if (elapsedMinutes != -1 && rateCountOnDay < maxCount && elapsedMinutes >= interval)
            {
                rateCountOnDay++;
                return true;
            }
        }
        Debug.Log("评价不能展示");
        return false;
    }

    /// <summary>
    /// Each key replaces its default only when its online value is non-empty. Any exception is
    /// swallowed, so a non-numeric PropsTime or time value stops the steps after it and leaves
    /// those settings unchanged.
    /// </summary>
    void GetParam()
    {
        try
        {
            if (zyTools.GetParamOf("InterstitialNumber") != string.Empty)
            {
                InterstitialNumber = zyTools.GetParamOf("InterstitialNumber");
            }
            if (zyTools.GetParamOf("RateTitleCN") != string.Empty)
            {
                RateTitleCN = zyTools.GetParamOf("RateTitleCN");
            }
            if (zyTools.GetParamOf("RateTextCN") != string.Empty)
            {
                RateTextCN = zyTools.GetParamOf("RateTextCN");
            }
            if (zyTools.GetParamOf("RateYesButCN") != string.Empty)
            {
                RateYesButCN = zyTools.GetParamOf("RateYesButCN");
            }
            if (zyTools.GetParamOf("RateNoButCN") != string.Empty)
            {
                RateNoButCN = zyTools.GetParamOf("RateNoButCN");
            }
            if (zyTools.GetParamOf("RateSuccButCN") != string.Empty)
            {
                RateSuccButCN = zyTools.GetParamOf("RateSuccButCN");
            }
            if (zyTools.GetParamOf("RateTitleEN") != string.Empty)
            {
                RateTitleEN = zyTools.GetParamOf("RateTitleEN");
            }
            if (zyTools.GetParamOf("RateTextEN") != string.Empty)
            {
                RateTextEN = zyTools.GetParamOf("RateTextEN");
            }
            if (zyTools.GetParamOf("RateYesButEN") != string.Empty)
            {
                RateYesButEN = zyTools.GetParamOf("RateYesButEN");
            }
            if (zyTools.GetParamOf("RateNoButEN") != string.Empty)
            {
                RateNoButEN = zyTools.GetParamOf("RateNoButEN");
            }
            if (zyTools.GetParamOf("RateSuccButEN") != string.Empty)
            {
                RateSuccButEN = zyTools.GetParamOf("RateSuccButEN");
            }
            if (zyTools.GetParamOf("TimeInterval") != string.Empty)
            {
                TIME_INTERVAL = zyTools.GetParamOf("TimeInterval");
            }
            if (zyTools.GetParamOf("RateNumber") != string.Empty)
            {
                RateNumber = zyTools.GetParamOf("RateNumber");
            }
            if (zyTools.GetParamOf("Banner") != string.Empty)
            {
                BANNER = zyTools.GetParamOf("Banner");
            }
            if (zyTools.GetParamOf("Interstitial") != string.Empty)
            {
                INTERSTITIAL = zyTools.GetParamOf("Interstitial");
            }
            if (zyTools.GetParamOf("Video") != string.Empty)
            {
                VIDEO = zyTools.GetParamOf("Video");
            }
            if (zyTools.GetParamOf("TimeRange") != string.Empty)
            {
                TIME_RANGE = zyTools.GetParamOf("TimeRange");
            }
            if (zyTools.GetParamOf("PropsTime") != string.Empty)
            {
                PropsTime = zyTools.GetParamOf("PropsTime");
            }
            // int.Parse throws on non-numeric text, and the empty catch then skips the two
            // game-time keys below.
            propstime = int.Parse(PropsTime);
            string normalGameTime = AndroidSDK.Instance.zyTools.GetParamOf("NormalGameTime");
            if (normalGameTime != string.Empty)
            {
                GameDefind.NormalGameTime = int.Parse(normalGameTime);
            }
            string difficultGameTime = AndroidSDK.Instance.zyTools.GetParamOf("DifficultGameTime");
            if (difficultGameTime != string.Empty)
            {
                GameDefind.DifficultGameTime = int.Parse(difficultGameTime);
            }
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// A null argument leaves the stored callback unchanged.
    /// </summary>
    public void AddParam(AndroidSDKGameEvent addParam)
    {
        if (addParam != null)
        {
            AddParamCallBack = addParam;
        }
    }

    /// <summary>
    /// Returns the saved countdown if one exists. Otherwise it returns starttime, and either way it
    /// also stores the value in timing.
    /// </summary>
    int GetTiming()
    {
        if (PlayerPrefs.HasKey("timing"))
        {
            timing = PlayerPrefs.GetInt("timing");
        }
        else
        {
            timing = starttime;
        }
        return timing;
    }

    /// <summary>
    /// Saves the countdown value together with its running flag, so a resume restores both.
    /// </summary>
    void SetTiming(int time)
    {
        timing = time;
        PlayerPrefs.SetInt("timing", time);
        PlayerPrefs.SetInt("if_timing", if_timing ? 1 : 0);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The getter prefers the stored string. The setter writes once, only when no key exists, so
    /// later assignments are ignored.
    /// </summary>
    static string FirstStartTime
    {
        get
        {
            if (PlayerPrefs.HasKey("FirstStartTime"))
            {
                Instance.firstStartTime = PlayerPrefs.GetString("FirstStartTime");
            }
            return Instance.firstStartTime;
        }
        set
        {
            if (!PlayerPrefs.HasKey("FirstStartTime"))
            {
                Instance.firstStartTime = value;
                PlayerPrefs.SetString("FirstStartTime", Instance.firstStartTime);
                PlayerPrefs.Save();
                Instance.if_timing = true;
            }
        }
    }

    /// <summary>
    /// Total minutes played across sessions. The getter reloads the stored value each time, so +=
    /// adds to the persisted total.
    /// </summary>
    static int RunTime
    {
        get
        {
            if (PlayerPrefs.HasKey("RunTime"))
            {
                Instance.runTime = PlayerPrefs.GetInt("RunTime");
            }
            return Instance.runTime;
        }
        set
        {
            Instance.runTime = value;
            PlayerPrefs.SetInt("RunTime", Instance.runTime);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Stored as the string form of a bool and read back with bool.Parse. Once the in-memory flag
    /// is true, the setter cannot set it back to false, and it saves the current flag every time.
    /// </summary>
    static bool IsRated
    {
        get
        {
            if (PlayerPrefs.HasKey("IsRated"))
            {
                Instance.isRated = bool.Parse(PlayerPrefs.GetString("IsRated"));
            }
            return Instance.isRated;
        }
        set
        {
            if (!Instance.isRated)
            {
                Instance.isRated = value;
            }
            PlayerPrefs.SetString("IsRated", Instance.isRated.ToString());
            Debug.Log(Instance.isRated.ToString());
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The overloads pass the event name, an optional Java map of the attributes, and an optional
    /// integer. Exceptions are swallowed.
    /// </summary>
    [Obsolete("Please use GA.Event instead")]
    public void GA_Event(string name, Dictionary<string, string> dic, int du)
    {
        try
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject map = DicToMap(dic);
            activity.Call("GA_Event", name, map, du);
        }
        catch (Exception)
        {
        }
    }

    [Obsolete("Please use GA.Event instead")]
    public void GA_Event(string name, Dictionary<string, string> dic)
    {
        try
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject map = DicToMap(dic);
            activity.Call("GA_Event", name, map);
        }
        catch (Exception)
        {
        }
    }

    [Obsolete("Please use GA.Event instead")]
    public void GA_Event(string name)
    {
        try
        {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            activity.Call("GA_Event", name);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>
    /// A null dictionary gives null. Otherwise each pair is copied into a new java.util.HashMap,
    /// and the string type argument is put's return type, the previous value.
    /// </summary>
    AndroidJavaObject DicToMap(Dictionary<string, string> dictionary)
    {
        if (dictionary == null)
        {
            return null;
        }
        AndroidJavaObject map = new AndroidJavaObject("java.util.HashMap");
        foreach (KeyValuePair<string, string> pair in dictionary)
        {
            map.Call<string>("put", pair.Key, pair.Value);
        }
        return map;
    }

    /// <summary>
    /// Returns true on the frame Escape is pressed, on any platform, the Android back key included.
    /// </summary>
    public bool ClickBack()
    {
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            return true;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Any Chinese system language selects the CN rating texts in Rate.
    /// </summary>
    public bool IsTranslate()
    {
        return Application.systemLanguage == SystemLanguage.ChineseSimplified
            || Application.systemLanguage == SystemLanguage.Chinese
            || Application.systemLanguage == SystemLanguage.ChineseTraditional;
    }

    /// <summary>
    /// Carrier data or a local network counts as online. Every other state returns false.
    /// </summary>
    public bool IsNetworking()
    {
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork)
        {
            Debug.Log("当前为运行商网络（2g、3g、4g）");
            return true;
        }
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            return true;
        }
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("没有连接网络");
            return false;
        }
        return false;
    }

    /// <summary>
    /// Formats timing as mm:ss. For example, 125 gives "02:05", and 6000 gives "100:00" because
    /// minutes are not capped.
    /// </summary>
    public string ShowTime()
    {
        int minutes = timing / 60;
        int seconds = timing % 60;
        string minuteText = minutes >= 10 ? minutes.ToString() : "0" + minutes;
        string secondText = seconds >= 10 ? seconds.ToString() : "0" + seconds;
        return minuteText + ":" + secondText;
    }

    /// <summary>
    /// Both bounds are inclusive. For example, with "9-12|20-22", hour 21 matches the second range,
    /// and "0-24" matches every hour. A malformed range makes the method return false.
    /// </summary>
    bool JudgeTimeRange()
    {
        int hour = DateTime.Now.Hour;
        string range = TIME_RANGE;
        try
        {
            string[] ranges = range.Split('|');
            for (int i = 0; i < ranges.Length; i++)
            {
                string[] bounds = ranges[i].Split('-');
                if (hour - int.Parse(bounds[0]) >= 0 && hour - int.Parse(bounds[1]) <= 0)
                {
                    return true;
                }
            }
        }
        catch (Exception)
        {
            return false;
        }
        return false;
    }

    /// <summary>
    /// Meant to run every frame. It takes one second off timing each time nexttime passes 1. At
    /// zero it stops the countdown and resets timing to starttime.
    /// </summary>
    public void Update_ThreeMinutes()
    {
        if (if_timing)
        {
            if (timing > 0)
            {
                if (nexttime >= 1f)
                {
                    timing--;
                    nexttime = 0f;
                }
                else
                {
                    nexttime += Time.deltaTime;
                }
            }
            else
            {
                if_timing = false;
                timing = starttime;
            }
        }
    }

    /// <summary>
    /// Called by the native side. Only "1" marks the banner as shown, and any other value makes
    /// Update_BannerIsShow retry.
    /// </summary>
    public void BannerSuccessShow(string str)
    {
        banner_succ = "1".Equals(str);
    }

    /// <summary>
    /// Meant to run every frame. Until a banner reports success, it requests one every
    /// bannernexttime seconds, 10 by default.
    /// </summary>
    public void Update_BannerIsShow()
    {
        if (!banner_succ)
        {
            if (bannertime <= 0f)
            {
                bannertime = bannernexttime;
                Instance.CAll_ShowBannerAd();
            }
            else
            {
                bannertime -= Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Example: InterstitialNumber "2" returns true when TheGameSession is 0, 3, 6 and so on, which
    /// is one in every three. A value of zero or below, or an unparsable one, returns true every
    /// time.
    /// </summary>
    public bool InterstitialIfShow()
    {
        int number;
        if (!int.TryParse(InterstitialNumber, out number))
        {
            number = 0;
        }
        if (number <= 0)
        {
            return true;
        }
        if (TheGameSession % (number + 1) == 0)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// A target with exactly two parts returns true. Otherwise it returns false as soon as any
    /// paired current part is less than or equal to the target part, e.g. "2.1.0" against "1.0.0"
    /// is true and "1.5.0" against "1.6.0" is false. Non-numeric parts make int.Parse throw.
    /// </summary>
    [Obsolete("It's no use!Please")]
    public bool JudgeVersion(string version)
    {
        string[] current = Application.version.Split('.');
        string[] target = version.Split('.');
        if (target.Length != 2)
        {
            for (int i = 0; i < current.Length && i < target.Length; i++)
            {
                if (int.Parse(current[i]) <= int.Parse(target[i]))
                {
                    return false;
                }
            }
        }
        return true;
    }
}
