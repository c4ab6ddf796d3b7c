/*
 * Demo screen that drives the bridge. Awake starts the toolkit and its ads, then subscribes to the
 * parameter, rating and interstitial-close replies, and each reply writes a status line to
 * outputText. Each button handler makes one bridge call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZYSDKExample : MonoBehaviour {


	public ZYTools zyTools;

	/// <summary>
	/// zy_key
	/// </summary>
	public string zyKey;

	/// <summary>
	/// appId
	/// </summary>
	public string appId;

    public Text outputText;

	#region Life Cycles
	/// <summary>
	/// zyTools must be assigned in the Inspector before this runs, because Init is the first call
	/// and a null reference throws there.
	/// </summary>
	void Awake()
	{  
        //初始化
        zyTools.Init(zyKey, "iOS", appId);
        //初始化广告，必须初始化之后，才能显示广告
        zyTools.InitAdsdk();

		zyTools.kOnGetParamBack += OnGetParamSuccess;
		zyTools.kOnRateBlock += OnRateSuccess;
		zyTools.kOnBigPicClose += OnBigPicAdClose;

		zyTools.kOnGetParamError += OnGetParamError;
	}
	
	void OnDestroy()
	{
		zyTools.kOnGetParamBack -= OnGetParamSuccess;
		zyTools.kOnRateBlock -= OnRateSuccess;
		zyTools.kOnBigPicClose -= OnBigPicAdClose;
		zyTools.kOnGetParamError -= OnGetParamError;
	}
	#endregion

	#region callbacks
	private void OnGetParamError(string errorMessage)
	{
        outputText.text = "在线参数错误";

        Debug.Log("在线参数错误：" + errorMessage);
	}

	private void OnGetParamSuccess(string msg)
	{
        outputText.text = "初始化成功";

        Debug.Log("在线参数：" + msg);
	}

	private void OnRateSuccess()
	{
        outputText.text = "评论成功";
	}

	private void OnBigPicAdClose()
	{
        outputText.text = "开屏广告已关闭";
	}
	#endregion

	#region button events
	/// <summary>
	/// 显示开屏广告
	/// </summary>
	public void OnZYSDKShowBigPicButtonClicked()
	{
        
        zyTools.ShowBigPic();
	}

	/// <summary>
	/// 显示TOP广告
	/// </summary>
	public void OnZYSDKShowTriangleAdButtonClicked()
	{
        
        zyTools.ShowAdTriangle();
	}

	/// <summary>
	/// 隐藏TOP广告
	/// </summary>
	public void OnZYSDKHideTriangleAdButtonClicked()
	{
        
        zyTools.HideAdTriangle();
	}

	/// <summary>
	/// 显示Bottom广告小红球
	/// </summary>
	public void OnZYSDKShowCircleAdButtonClicked()
	{
        
        zyTools.ShowAdCircle();
	}

	/// <summary>
	/// 隐藏Bottom广告小红球
	/// </summary>
	public void OnZYSDKHideCircleAdButtonClicked()
	{
        
        zyTools.HideAdCircle();
	}

	/// <summary>
	/// 进入评论面
	/// </summary>
	public void OnZYSDKReviewPortButtonClicked()
	{
        
        zyTools.ReviewPort();
	}

    public void OnZYSDKRateButtonClicked()
    {

        zyTools.RateWithTip("玩的开心吗？", "良心游戏不容易，给个好评暖暖心？", "好嘞！","不去！", "评论成功！");
    }

    /// <summary>
    /// 检测是否是复查状态
    /// </summary>
    public void OnZYSDKCheckSecondReviewButtonClicked()
    {

        zyTools.CheckSecondReviewStatus((bool isReviewStatus) =>
        {
            if (isReviewStatus)
            {
                outputText.text = "当前处于复查状态";
            }
            else
            {
                outputText.text = "当前不处于复查状态";
            }
        });
    }
    #endregion
}
