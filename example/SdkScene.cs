/*
 * The SDK demo scene, built in code: ZYSDKExample with ZYTools, its output text and one button per
 * demo call, wired as the scene's inspector wires them.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class SdkScene
{
    public static void Build()
    {
        // Starts from a reset host; only this demo object is built, and it is started at the end.
        Host.Reset();
        GameObject go = new GameObject("ZYSDKExample");
        ZYSDKExample demo = go.AddComponent<ZYSDKExample>();
        // The ZYTools is added and assigned directly, rather than looked up.
        demo.zyTools = go.AddComponent<ZYTools>();
        GameObject output = new GameObject("Output");
        output.transform.SetParent(go.transform, false);
        demo.outputText = output.AddComponent<Text>();
        // Each button is a child named after its call, so "click ShowBigPic" reaches it through
        // the path's end.
        AddButton(go, "ShowBigPic", demo.OnZYSDKShowBigPicButtonClicked);
        AddButton(go, "ShowTriangleAd", demo.OnZYSDKShowTriangleAdButtonClicked);
        AddButton(go, "HideTriangleAd", demo.OnZYSDKHideTriangleAdButtonClicked);
        AddButton(go, "ShowCircleAd", demo.OnZYSDKShowCircleAdButtonClicked);
        AddButton(go, "HideCircleAd", demo.OnZYSDKHideCircleAdButtonClicked);
        AddButton(go, "ReviewPort", demo.OnZYSDKReviewPortButtonClicked);
        AddButton(go, "Rate", demo.OnZYSDKRateButtonClicked);
        AddButton(go, "CheckSecondReview", demo.OnZYSDKCheckSecondReviewButtonClicked);
        Host.StartScene();
    }

    /// <summary>
    /// Buttons get an Image and a listener but no position or size.
    /// </summary>
    static void AddButton(GameObject parent, string name, UnityAction onClick)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        go.AddComponent<Image>();
        go.AddComponent<Button>().onClick.AddListener(onClick);
    }
}
