/*
 * Connects a Unity GameObject to an Android native ad aggregation layer. Public methods serialize
 * their arguments (a default config object, zone-type lists, zone names) and forward them as
 * static calls on one Java class. Private handlers that take a string turn the JSON sent back from
 * the native side into ZYAGAdPlatformConfig objects and raise C# events. Init registers this
 * GameObject's name as the callback target, registers a list of adapter class names and loads the
 * default configuration. Every public method does nothing in the Unity editor, except the two
 * availability checks, which report true there.
 */
using System;
using LitJson;
using UnityEngine;

/// <summary>
/// 广告聚合组件
/// </summary>
public class PrileTor : MonoBehaviour
{
    /// <summary>
    /// Serialized default configuration; Init encodes it into a JSON object, and only logs and
    /// returns if it is unset.
    /// </summary>
    public ZYAGGlobalConfig defaultGonfig;


    #region 枚举类型
    /// <summary>
    /// 广告平台类型
    /// </summary>
    public enum ZYAGAdPlatformType
    {
        Baidu = 1,//百度
        Google = 2,//谷歌
        InMobi = 3,//InMobi
        Tencent = 4,//腾讯
        Vungle = 5,//Vungle
        UnityAds = 6,//UnityAds
        Adview = 7,//艾德未来
        Applovin = 8,//Applovin
        WMAD = 9,//WMAD
        InmobiNative = 10,//Inmobi原生
        IFly = 11,//科大讯飞
        AdviewApi = 101,//艾德未来（媒体API接入）
        Oppo = 201,//OPPO
    }

    /// <summary>
    /// 广告类型
    /// </summary>
    public enum ZYAGAdZoneType
    {
        /// <summary>
        /// RefreshRemoteConfigs sends these integers, so Banner, Interstitial and Video go out as
        /// 1, 2 and 3.
        /// </summary>
        Banner = 1,
        Interstitial = 2,
        Video = 3,
    }
    #endregion







    #region 初始化函数
    public void Init()
    {
        // In the editor there is no Android runtime to call into, so initialization is skipped
        // entirely.
        if (Application.isEditor)
        {
            return;
        }
        if (defaultGonfig == null)
        {
            Debug.Log("default config is null");
            return;
        }
        // Builds an empty JSON object, lets the config write its own fields into it, then
        // serializes the whole thing to one string for the native side.
        JsonData jsonData = new JsonData();
        jsonData.SetJsonType(JsonType.Object);
        defaultGonfig.Encode(jsonData);
        string config = LitJson.JsonMapper.ToJson(jsonData);


        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        // The adapter list goes over as a JSON array of fully qualified Java class names; only one
        // entry is added here.
        JsonData classPaths = new JsonData();
        classPaths.SetJsonType(JsonType.Array);
        classPaths.Add("com.garnoto.priletor.zyagtencent.ZYAGAdPlatformTencent");
        string classPathJson = LitJson.JsonMapper.ToJson(classPaths);
        // The callback object name is set first, so it is already in place when class registration
        // and default config loading run.
        ZYAGU3D.CallStatic("setCallbackObjectName", gameObject.name);
        ZYAGU3D.CallStatic("registerClasses", classPathJson);
        ZYAGU3D.CallStatic("loadDefaultConfigs", config);
    }

    #endregion






    #region 更新配置
    /// <summary>
    /// Zone types are sent as their integer values in a JSON array; for example
    /// RefreshRemoteConfigs(Banner, Video) sends "[1,3]". The outcome comes back later through the
    /// success or failure event, not as a return value.
    /// </summary>
    public void RefreshRemoteConfigs(params ZYAGAdZoneType[] zoneTypes)
    {
        if (Application.isEditor)
        {
            return;
        }
        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        JsonData jsonData = new JsonData();
        jsonData.SetJsonType(JsonType.Array);
        // With no arguments the loop adds nothing and an empty array "[]" is sent.
        foreach (var item in zoneTypes)
        {
            jsonData.Add((int)item);
        }
        string json = LitJson.JsonMapper.ToJson(jsonData);
        ZYAGU3D.CallStatic("refreshRemoteConfigs", json);
    }


    //远程配置更新成功
    public event RefreshRemoteConfigSucccess kRefreshRemoteConfigSucccessEvent;

    //远程配置更新失败
    public event RefreshRemoteConfigFailed kRefreshRemoteConfigFailedEvent;

    public delegate void RefreshRemoteConfigSucccess();
    public delegate void RefreshRemoteConfigFailed(string errorMessage);


    /// <summary>
    /// Nothing in this class calls this method. It is reached by name on this GameObject, whose
    /// name Init passes to the native side, and it raises the event only when someone has
    /// subscribed.
    /// </summary>
    private void OnRefreshRemoteConfigSucccess()
    {
        if (kRefreshRemoteConfigSucccessEvent != null)
        {
            kRefreshRemoteConfigSucccessEvent();
        }
    }

    /// <summary>
    /// The native side supplies the error text, which reaches subscribers unchanged.
    /// </summary>
    private void OnRefreshRemoteConfigFailed(string errorMessage)
    {
        if (kRefreshRemoteConfigFailedEvent != null)
        {
            kRefreshRemoteConfigFailedEvent(errorMessage);
        }
    }
    #endregion









    #region 广告事件
    //广告显示
    public event AdCallback kAdDisplayEvent;

    //广告请求
    public event AdCallback kAdRequestEvent;

    //广告播放完成
    public event AdCallback kAdCompleteEvent;

    //广告跳过
    public event AdCallback kAdSkippedEvent;

    //广告接收回调
    public event AdCallback kAdReceivedEvent;

    //广告接收失败回调
    public event AdCallback kAdFailToReceiveEvent;

    //广告点击回调
    public event AdCallback kAdClickEvent;


    /// <summary>
    /// Every ad event hands subscribers a ZYAGAdPlatformConfig decoded from the JSON string that
    /// came with the native message.
    /// </summary>
    public delegate void AdCallback(ZYAGAdPlatformConfig config);


    //广告显示
    private void OnAdDisplay(string zoneConfigJson)
    {
        // The JSON is parsed only when there is a subscriber, so with no handlers attached the
        // payload is dropped without decoding. Each call decodes into a new config object, so
        // subscribers never share an instance across events.
        if (kAdDisplayEvent != null)
        {
            JsonData jsonData = LitJson.JsonMapper.ToObject(zoneConfigJson);
            ZYAGAdPlatformConfig config = new ZYAGAdPlatformConfig();
            config.Decode(jsonData);
            kAdDisplayEvent(config);
        }
    }

    //广告请求
    private void OnAdRequest(string zoneConfigJson)
    {
        if (kAdRequestEvent != null)
        {
            JsonData jsonData = LitJson.JsonMapper.ToObject(zoneConfigJson);
            ZYAGAdPlatformConfig config = new ZYAGAdPlatformConfig();
            config.Decode(jsonData);
            kAdRequestEvent(config);
        }
    }

    //广告播放完成
    private void OnAdComplete(string zoneConfigJson)
    {
        if (kAdCompleteEvent != null)
        {
            JsonData jsonData = LitJson.JsonMapper.ToObject(zoneConfigJson);
            ZYAGAdPlatformConfig config = new ZYAGAdPlatformConfig();
            config.Decode(jsonData);
            kAdCompleteEvent(config);
        }
    }

    //广告跳过
    private void OnAdSkipped(string zoneConfigJson)
    {
        if (kAdSkippedEvent != null)
        {
            JsonData jsonData = LitJson.JsonMapper.ToObject(zoneConfigJson);
            ZYAGAdPlatformConfig config = new ZYAGAdPlatformConfig();
            config.Decode(jsonData);
            kAdSkippedEvent(config);
        }
    }

    //广告接收回调
    private void OnAdReceived(string zoneConfigJson)
    {
        // Unlike the other handlers, this one logs the raw payload and its length before checking
        // for subscribers.
        Debug.Log("zoneConfigJson = " + zoneConfigJson + " length = " + zoneConfigJson.Length);
        if (kAdReceivedEvent != null)
        {
            JsonData jsonData = LitJson.JsonMapper.ToObject(zoneConfigJson);
            ZYAGAdPlatformConfig config = new ZYAGAdPlatformConfig();
            config.Decode(jsonData);
            kAdReceivedEvent(config);
        }
    }

    //广告接收失败回调
    private void OnFailToReceiveAd(string zoneConfigJson)
    {
        // The failure payload is decoded the same way as a success payload, so subscribers get a
        // config object rather than an error string.
        if (kAdFailToReceiveEvent != null)
        {
            JsonData jsonData = LitJson.JsonMapper.ToObject(zoneConfigJson);
            ZYAGAdPlatformConfig config = new ZYAGAdPlatformConfig();
            config.Decode(jsonData);
            kAdFailToReceiveEvent(config);
        }
    }


    //广告点击回调
    private void OnAdClicked(string zoneConfigJson)
    {
        if (kAdClickEvent != null)
        {
            JsonData jsonData = LitJson.JsonMapper.ToObject(zoneConfigJson);
            ZYAGAdPlatformConfig config = new ZYAGAdPlatformConfig();
            config.Decode(jsonData);
            kAdClickEvent(config);
        }
    }
    #endregion






    #region Banner
    /// <summary>
    /// The default zone name is passed to the native side unchanged.
    /// </summary>
    public void InitBanner(string zoneName = "banner")
    {
        if (Application.isEditor)
        {
            return;
        }

        // A new AndroidJavaClass handle is created on each call; nothing is cached between calls
        // or shared with the other methods.
        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        ZYAGU3D.CallStatic("initBanner", zoneName);
    }


    public void ShowBanner(string zoneName = "banner")
    {
        if (Application.isEditor)
        {
            return;
        }
        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        ZYAGU3D.CallStatic("showBannner", zoneName);
    }

    public void HideBanner(string zoneName = "banner")
    {
        if (Application.isEditor)
        {
            return;
        }

        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        ZYAGU3D.CallStatic("hideBanner", zoneName);
    }

    /// <summary>
    /// This method has no default zone name, so the caller must name the zone. The bool is passed
    /// straight through as a second static-call argument.
    /// </summary>
    public void SetBannerAutoRefresh(string zoneName, bool autoRefresh)
    {
        if (Application.isEditor)
        {
            return;
        }

        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        ZYAGU3D.CallStatic("setBannerAutoRefresh", zoneName, autoRefresh);
    }

    public void BannerManualRefresh(string zoneName = "banner")
    {
        if (Application.isEditor)
        {
            return;
        }

        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        ZYAGU3D.CallStatic("bannerManualRefresh", zoneName);
    }
    #endregion


    #region Interstitial
    /// <summary>
    /// The interstitial methods share the default zone name "插屏", so calls without an argument all
    /// target the same zone.
    /// </summary>
    public void InitInterstitial(string zoneName = "插屏")
    {
        if (Application.isEditor)
        {
            return;
        }

        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        ZYAGU3D.CallStatic("initInterstitial", zoneName);
    }


    public void ShowInterstitial(string zoneName = "插屏")
    {
        if (Application.isEditor)
        {
            return;
        }

        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        ZYAGU3D.CallStatic("showInterstitial", zoneName);
    }

    /// <summary>
    /// In the editor this reports true without any native call, so code that checks before showing
    /// goes ahead there. On device, the bool from the native call is returned as is.
    /// </summary>
    public bool IsInterstitialAvaliable(string zoneName = "插屏")
    {
        if (Application.isEditor)
        {
            return true;
        }

        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        return ZYAGU3D.CallStatic<bool>("isInterstitialAvalible", zoneName);
    }
    #endregion



    #region Video
    /// <summary>
    /// The video methods share the default zone name "视频", so calls without an argument all target
    /// the same zone.
    /// </summary>
    public void InitVideo(string zoneName = "视频")
    {
        if (Application.isEditor)
        {
            return;
        }

        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        ZYAGU3D.CallStatic("initVideo", zoneName);
    }


    public void ShowVideo(string zoneName = "视频")
    {
        if (Application.isEditor)
        {
            return;
        }

        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        ZYAGU3D.CallStatic("showVideo", zoneName);
    }

    /// <summary>
    /// Like the interstitial check, this returns true in the editor and on device returns the
    /// native call's bool.
    /// </summary>
    public bool IsVideoAvaliable(string zoneName = "视频")
    {
        if (Application.isEditor)
        {
            return true;
        }

        AndroidJavaClass ZYAGU3D = new AndroidJavaClass("com.garnoto.priletor.unity.ZYAGU3D");
        return ZYAGU3D.CallStatic<bool>("isVideoAvalible", zoneName);
    }


    #endregion
}
