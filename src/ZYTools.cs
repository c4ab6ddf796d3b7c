/*
 * Wraps a native Android toolkit for a Unity game. Each public method looks up the Java bridge
 * class and calls one static method on it, but in the Editor it returns early with a neutral
 * result. Init must run before everything else, and InitAdsdk before any ad call. Results come
 * back the other way: this object's name is passed to the native Init and rate calls, and the
 * private handlers below, which no C# here calls, forward each incoming message to whichever
 * public delegate field the game has set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class ZYTools : MonoBehaviour {

	public delegate void CheckSecondReviewStatusCallback(bool isReviewStatus);
	private event CheckSecondReviewStatusCallback kCheckSecondReviewStatusCallback;

	public delegate void GetParamBackEvent(string msg);
	public delegate void GetParamErrorEvent(string errorMsg);
	public delegate void RateBlockEvent();
    public delegate void GetAdGiftEvent(string msg);
	public delegate void BigPicOpenEvent();
	public delegate void BigPicCloseEvent();
	 
	 /// <summary>
	 /// These are public fields rather than events, so any code holding this component can also
	 /// replace or clear a whole subscriber list with = instead of +=.
	 /// </summary>
	 public GetParamBackEvent kOnGetParamBack;
	 public GetParamErrorEvent kOnGetParamError;
	 public GetAdGiftEvent kOnGetAdGift;
	 public RateBlockEvent kOnRateBlock;
	 public RateBlockEvent kOnRateTipOkBlock;
	 public RateBlockEvent kOnRateTipCancelBlock;
	 public BigPicCloseEvent kOnBigPicClose;
	 public BigPicOpenEvent kOnBigPicOpen;

	private void GetParamBack (string msg)
	{
		// Each handler checks for null before invoking, so a message that arrives while nothing is
		// subscribed is dropped silently.
		if (kOnGetParamBack != null) 
		{
			kOnGetParamBack (msg);
		}
	}

	private void GetParamError (string errorMsg)
	{
		if (kOnGetParamError != null)
		{
			kOnGetParamError (errorMsg);
		}
	}

	private void GetAdGift (string msg)
	{
        if (kOnGetAdGift != null)
        {
            kOnGetAdGift(msg);
        }
	}

	private void RateBlock ()
	{
		if (kOnRateBlock != null)
		{
			kOnRateBlock ();
		}
	}
		
	private void RateTipOkBlock ()
	{
		if (kOnRateTipOkBlock != null)
		{
			kOnRateTipOkBlock ();
		}
	}
		
	private void RateTipCancelBlock ()
	{
		if (kOnRateTipCancelBlock != null)
		{
			kOnRateTipCancelBlock ();
		}
	}

	private void BigPicOpen ()
	{
		if (kOnBigPicOpen != null)
		{
			kOnBigPicOpen ();
		}
	}

	private void BigPicClose ()
	{
		if (kOnBigPicClose != null)
		{
			kOnBigPicClose ();
		}

	}

	private void OnSecondReviewCallback(string isReviewStatusStr)
	{
        // bool.Parse accepts "true" or "false" in any letter case and throws on any other text,
        // before the subscriber check runs.
        bool isReviewStatus = bool.Parse(isReviewStatusStr);
		if (kCheckSecondReviewStatusCallback != null)
		{
            kCheckSecondReviewStatusCallback (isReviewStatus);
		}
	}

	//进评论面
	public void ReviewPort()
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		} 
	}
	/// <summary>
	/// 初始化，所有的操作必须先调用这个方法
	/// </summary>
	/// <param name="zykey">Key.</param>
	/// <param name="zyChannel">Channel.</param>
	public void Init (string zykey, string zyChannel, string appId)
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		}

		// A new AndroidJavaClass is made on every call here and in the methods below; no handle is
		// kept between calls.
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
		// Passes this object's name rather than a reference, along with the key and channel.
		ZYSDKTool.CallStatic ("Init", gameObject.name, zykey, zyChannel);
	}
	/// <summary>
	/// 初始化广告sdk，必须在Init之后初始化
	/// </summary>
	public void InitAdsdk()
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		} 

		// In the Editor both this and Init return early, so calling them in the wrong order only
		// has an effect on a device.
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
		ZYSDKTool.CallStatic ("InitAdSdk");
	}

	/// <summary>
	/// 获取在线参数，根据key
	/// </summary>
	/// <returns>返回搜索的结果</returns>
	/// <param name="key">Key.</param>
	public string GetParamOf (string key)
	{
		if (UnityEngine.Application.isEditor) 
		{
			// In the Editor every key reads as an empty string, the same as an unset value would
			// look.
			return "";
		} 
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
		// The value is fetched synchronously from the native side on each call; nothing is cached
		// here.
		return ZYSDKTool.CallStatic<string> ("GetParamOf", key);
	}

	/// <summary>
	/// 方面审核（等于1）为true
	/// </summary>
	/// <returns>true：方面审核，false：正常</returns>
	public bool IsCanRate()
	{
		if (UnityEngine.Application.isEditor) 
		{
			// The Editor always reports false.
			return false;
		} 
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
		return ZYSDKTool.CallStatic<bool> ("IsCanRate");
	}

	/// <param name="title">Title.</param>
	/// <param name="message">Message.</param>
	/// <param name="yesButton">Yes button.</param>
	/// <param name="noButton">No button.</param>
	/// <param name="rateSuccessMessage">Rate success message.</param>
	public void RateWithTip(string title, string message, string yesButton, string noButton, string rateSuccessMessage)
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		} 
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
		// Besides the caller's five texts, a fixed store package name and this object's name are
		// passed.
		ZYSDKTool.CallStatic ("RateWithTip", gameObject.name, title, message, yesButton, noButton, "com.xiaomi.market",rateSuccessMessage);
	}

	/// <summary>
	/// 浏览器打开谷歌评论面
	/// </summary>
	/// <param name="rateSuccessMessage">Rate success message.</param>
	public void RateWithUrl(string rateSuccessMessage)
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		} 
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
		ZYSDKTool.CallStatic ("RateWithUrl", gameObject.name, rateSuccessMessage);
	}

	//显示Bottom广告小红球
	public void ShowAdCircle()
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		} 
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
		// The float arguments are fixed here, so callers cannot change them.
		ZYSDKTool.CallStatic ("ShowAdCircle",0.8f,0.85f,1.0f);
	}
	//隐藏Bottom广告小红球
	public void HideAdCircle()
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		} 
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
		ZYSDKTool.CallStatic ("HideAdCircle");
	}
	//显示TOP广告
	public void ShowAdTriangle()
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		} 
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
		// Like the circle ad, this passes a fixed float argument.
		ZYSDKTool.CallStatic ("ShowAdTriangle",1.0f);
	}
	//隐藏TOP广告
	public void HideAdTriangle()
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		} 
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
		ZYSDKTool.CallStatic ("HideAdTriangle");
	}
	//显示插屏广告
	public void ShowBigPic()
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		} 
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
		// Nothing is returned; kOnBigPicOpen and kOnBigPicClose are the only C# hooks for what
		// happens to the ad.
		ZYSDKTool.CallStatic ("ShowBigPic");
	}
		

	void OnApplicationFocus(bool focus)
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		} 
		// Only gaining focus is forwarded, as OnResume; losing focus sends nothing to the native
		// side.
		if (focus)
		{
			AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
			ZYSDKTool.CallStatic ("OnResume");
		}
	}

	// 检查是否在复查状态中
	public void CheckSecondReviewStatus(CheckSecondReviewStatusCallback callback)
	{
		if (UnityEngine.Application.isEditor) 
		{
			if (callback != null) 
			{
				callback (false);
			}
			return;
		} 
		// Outside the Editor the result is the same. The callback runs at once, on the caller's
		// thread, with false, and no native call is made, so every caller sees false. A null
		// callback means nothing happens.
		if (callback != null) 
		{
			callback (false);
		}
	}
}
