/*
 * Checks the SDK wrapper rules. Native messages are fed in with the "send" command. The
 * interstitial, rating and time-range decisions follow AndroidSDK's static string settings. A
 * video ad that is switched off answers its callback at once. The ad config survives a JSON round
 * trip. Static settings are saved before Play and restored in finally, because they outlive each
 * test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using LitJson;
using UnityEngine;
using Xunit;
using static PrileTor;

/// <summary>
/// The rules of the SDK wrappers: native messages (ZYTools), ad and rate timing (AndroidSDK), ad config JSON.
/// </summary>
public class SdkRuleTests
{
    [Fact]
    public void SecondReviewMessage_ParsesTrueOrFalse_OtherTextThrowsBeforeTheCallback()
    {
        using (Play play = new Play())
        {
            List<bool> got = new List<bool>();
            // The private callback field is filled by reflection so that each parsed value lands
            // in got.
            typeof(ZYTools).GetField("kCheckSecondReviewStatusCallback", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(AndroidSDK.Instance.zyTools, new ZYTools.CheckSecondReviewStatusCallback(got.Add));
            play.Do("send AndroidSDK OnSecondReviewCallback True");
            Assert.DoesNotContain("FormatException", play.Output.ToString());
            play.Do("send AndroidSDK OnSecondReviewCallback yes");
            // Output keeps everything printed so far, so only the second message can add the
            // exception; the callback is not reached for it, leaving got with the single true.
            Assert.Contains("System.FormatException", play.Output.ToString());
            Assert.Equal(new[] { true }, got);
        }
    }

    [Theory]
    [InlineData("-1", 5, true)]
    [InlineData("many", 5, true)]
    [InlineData("2", 3, true)]
    [InlineData("2", 4, false)]
    public void InterstitialIfShow_EveryTime_OrEveryNPlusOneSessions(string number, int session, bool show)
    {
        string wasNumber = AndroidSDK.InterstitialNumber;
        int wasSession = AndroidSDK.TheGameSession;
        using (Play play = new Play())
        {
            try
            {
                AndroidSDK.InterstitialNumber = number;
                AndroidSDK.TheGameSession = session;
                // A number that is negative or not a number means every session shows. Otherwise N
                // gives a period of N+1: with "2", session 3 shows and session 4 does not.
                Assert.Equal(show, AndroidSDK.Instance.InterstitialIfShow());
            }
            finally { AndroidSDK.InterstitialNumber = wasNumber; AndroidSDK.TheGameSession = wasSession; }
        }
    }

    [Fact]
    public void CommentWhether_NotRated_AfterTheInterval_AtMostRateNumberTimes()
    {
        string interval = AndroidSDK.TIME_INTERVAL, count = AndroidSDK.RateNumber;
        using (Play play = new Play())
        {
            try
            {
                AndroidSDK.TIME_INTERVAL = "30";
                AndroidSDK.RateNumber = "2";
                Func<bool> ask = () => (bool)Play.Call(AndroidSDK.Instance, "CommentWhether");
                // With no FirstStartTime written by this test yet, no rating is asked for.
                Assert.False(ask());
                PlayerPrefs.SetString("FirstStartTime", DateTime.Now.AddMinutes(-31).ToString());
                PlayerPrefs.SetString("IsRated", "True");
                Assert.False(ask());
                PlayerPrefs.SetString("IsRated", "False");
                Assert.True(ask());
                // Over an hour since the first start counts every minute, not the minutes past the hour.
                PlayerPrefs.SetString("FirstStartTime", DateTime.Now.AddMinutes(-75).ToString());
                // 75 minutes is past the 30-minute interval, while the 15 minutes past the hour
                // would not be, so true here shows the full span is compared.
                Assert.True(ask());
                // The answers at both earlier true checks used up RateNumber 2, so a third ask is
                // refused.
                Assert.False(ask());
            }
            finally { AndroidSDK.TIME_INTERVAL = interval; AndroidSDK.RateNumber = count; }
        }
    }

    [Fact]
    public void VideoAd_SwitchedOff_AnswersTheCallbackAtOnce()
    {
        using (Play play = new Play())
        {
            bool? shown = null;
            AndroidSDK.Instance.CAll_ShowVideoAd(ok => shown = ok);
            // shown starts null, so Assert.False passes only if the callback already ran with
            // false.
            Assert.False(shown);
        }
    }

    [Theory]
    [InlineData("0-24", true)]
    [InlineData("N-N", false)]
    [InlineData("N-N|H-H", true)]
    [InlineData("H", false)]
    public void JudgeTimeRange_TrueWhenTheHourIsInOneOfTheRanges(string range, bool inRange)
    {
        string was = AndroidSDK.TIME_RANGE;
        using (Play play = new Play())
        {
            try
            {
                int hour = DateTime.Now.Hour;
                // H becomes the current hour and N the next one, wrapping 23 to 0. "N-N" therefore
                // excludes now, "|" separates ranges, and a lone hour without a dash does not
                // count.
                AndroidSDK.TIME_RANGE = range.Replace("H", hour.ToString()).Replace("N", ((hour + 1) % 24).ToString());
                Assert.Equal(inRange, (bool)Play.Call(AndroidSDK.Instance, "JudgeTimeRange"));
            }
            finally { AndroidSDK.TIME_RANGE = was; }
        }
    }

    static ZYAGAdPlatformConfig Platform(ZYAGAdPlatformType id, string appId, int percentage)
    {
        // zoneId is derived from appId, and enable is false only for appId "a".
        return new ZYAGAdPlatformConfig { platfromId = id, appId = appId, zoneId = "z" + appId, percentage = percentage, priority = 2, zonePosId = 3, enable = appId != "a" };
    }

    [Fact]
    public void AdConfig_EncodesEveryPlatformWithItsZone_AndDecodesItBack()
    {
        ZYAGGlobalConfig config = ScriptableObject.CreateInstance<ZYAGGlobalConfig>();
        config.configVersion = 7;
        config.useUmeng = 1;
        config.domainUrl = "http://ad";
        config.zoneConfigs = new List<ZYAGAdZoneConfig>
        {
            new ZYAGAdZoneConfig { zoneName = "banner", zoneType = ZYAGAdZoneType.Banner,
                plaformConfigs = new List<ZYAGAdPlatformConfig> { Platform(ZYAGAdPlatformType.Baidu, "a", 60), Platform(ZYAGAdPlatformType.Oppo, "b", 40) } },
            new ZYAGAdZoneConfig { zoneName = "video", zoneType = ZYAGAdZoneType.Video, plaformConfigs = new List<ZYAGAdPlatformConfig>() },
            new ZYAGAdZoneConfig { zoneName = "插屏", zoneType = ZYAGAdZoneType.Interstitial,
                plaformConfigs = new List<ZYAGAdPlatformConfig> { Platform(ZYAGAdPlatformType.Tencent, "c", 100) } },
        };
        JsonData json = new JsonData();
        config.Encode(json);
        // Re-parsing the text makes the checks read JSON as it would arrive, not the objects
        // Encode built.
        json = JsonMapper.ToObject(json.ToJson());

        Assert.Equal("{\"vn\":7,\"uu\":1,\"du\":\"http://ad\"}", json["cf"].ToJson());
        // "pf" flattens platforms across zones: 2 banner, 0 video and 1 interstitial give 3
        // entries, each tagged with its zone's name and type.
        Assert.Equal(3, json["pf"].Count);
        Assert.Equal(new object[] { "banner", 1, "banner", 1, "插屏", 2 },
            new object[] { (string)json["pf"][0]["pn"], (int)json["pf"][0]["pti"], (string)json["pf"][1]["pn"], (int)json["pf"][1]["pti"], (string)json["pf"][2]["pn"], (int)json["pf"][2]["pti"] });

        ZYAGAdPlatformConfig back = new ZYAGAdPlatformConfig();
        back.Decode(json["pf"][1]);
        ZYAGAdPlatformConfig sent = config.zoneConfigs[0].plaformConfigs[1];
        Assert.Equal(new object[] { sent.zoneName, sent.zoneType, sent.platfromId, sent.appId, sent.zoneId, sent.percentage, sent.priority, sent.zonePosId, true },
            new object[] { back.zoneName, back.zoneType, back.platfromId, back.appId, back.zoneId, back.percentage, back.priority, back.zonePosId, back.enable });
        back.Decode(json["pf"][0]);
        Assert.False(back.enable);

        // Decoding an empty object overwrites every field left by the previous Decode with empty
        // or zero defaults and enable false.
        back.Decode(JsonMapper.ToObject("{}"));
        Assert.Equal(new object[] { "", (ZYAGAdZoneType)0, (ZYAGAdPlatformType)0, "", "", 0, 0, 0, false },
            new object[] { back.zoneName, back.zoneType, back.platfromId, back.appId, back.zoneId, back.percentage, back.priority, back.zonePosId, back.enable });
    }
}
