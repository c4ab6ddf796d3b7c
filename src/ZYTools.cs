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

		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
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
			return "";
		} 
		AndroidJavaClass ZYSDKTool = new AndroidJavaClass ("com.garnoto.zysdk.unity.ZYSDKU3D");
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
		ZYSDKTool.CallStatic ("ShowBigPic");
	}
		

	void OnApplicationFocus(bool focus)
	{
		if (UnityEngine.Application.isEditor) 
		{
			return;
		} 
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
		if (callback != null) 
		{
			callback (false);
		}
	}
}
