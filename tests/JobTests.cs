/*
 * Plays the game from the lobby as a player would, one test per job: five- and four-row starts,
 * dragging and dropping, merge chains with score and experience, the trash and undo with their
 * video buttons, props and their tip panels, levelling up, game over, the end, pause and lobby
 * screens, save and resume, native SDK messages and the ad config. Each test builds a Play and
 * drives it with text commands such as "click path", "wait seconds", "key name", "send object
 * method argument", "drag" and "quit". It then checks scene objects, label texts, saved values and
 * the console output.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One test a job, played from the start as a player would.
/// </summary>
public class JobTests
{
    // Full lines whose last cards no pool card (2..64) can match.
    const string FullLine = "256,128,256,128,256,128,256,128";

    /// <summary>
    /// The UI_Game component, whose experience and undo counters some tests set directly.
    /// </summary>
    static UI_Game Game(Play play)
    {
        return play.Find("Canvas/UI_Game").GetComponent<UI_Game>();
    }

    [Fact]
    public void Launch_ShowsLobby_AndFromLevel5TheFourRowButton()
    {
        using (Play play = new Play())
        {
            Assert.True(play.Active("UI_Start/TopButton"));
            Assert.False(play.Active("UI_Start/DownButton"));
            Assert.False(play.Active("Canvas/UI_Game"));
        }
        using (Play play = new Play(level: 5))
        {
            Assert.True(play.Active("UI_Start/DownButton"));
            Assert.Equal("FourGame", play.Find("UI_Start/TopButton").GetComponent<Image>().sprite.name);
        }
    }

    [Fact]
    public void FiveRowGame_StartsWithFiveEmptyLines_TwoPoolCards_ThreeTrash()
    {
        using (Play play = new Play())
        {
            play.Do("click UI_Start/TopButton");
            Assert.False(play.Active("Canvas/UI_Start"));
            Assert.Equal(5, play.Lines.Count);
            Assert.All(Enumerable.Range(0, 5), i => Assert.Empty(play.Line(i)));
            Assert.Equal(2, play.Pool.Count);
            // The trash label counts the throws still left: 3 in five rows, 5 in four rows.
            Assert.Equal("3", play.Text("TranshCan/HowMangDropLeft"));
        }
    }

    [Fact]
    public void FourRowGame_FromLevel5_HasFourLines_FiveTrash()
    {
        using (Play play = new Play(level: 5))
        {
            play.Do("click UI_Start/TopButton");
            Assert.Equal(GameMode.FourLine, Table.Instance().NowGameMode);
            Assert.Equal(4, play.Lines.Count);
            Assert.Equal("5", play.Text("TranshCan/HowMangDropLeft"));
        }
    }

    [Fact]
    public void Drag_StacksTheCardOnTheLine_AndThePoolRefills()
    {
        using (Play play = new Play())
        {
            play.Do("click UI_Start/TopButton");
            play.Movable.card.Num = 4;
            play.DropOn(2);
            Transform cards = play.Lines[2].Find("Cards");
            // The frame on the line's last card; child 1 is the 4 just dropped.
            Transform kuang = cards.GetChild(1).Find("Kuang_Zi");

            // The events the EventSystem sends while the 8 is dragged over the line: its last card's frame lights.
            play.Movable.card.Num = 8;
            Vector3 over = play.Lines[2].position;
            // The event carries the object Host.Raycast finds at the line's centre, as the
            // EventSystem would report it. Begin and drag on every ReEventTrigger of the card
            // light the frame. End drag drops the 8 and hides the frame again.
            PointerEventData e = new PointerEventData(EventSystem.current) { position = over, pointerCurrentRaycast = new RaycastResult { gameObject = Host.Raycast(over) } };
            ReEventTrigger[] triggers = play.Movable.GetComponents<ReEventTrigger>();
            foreach (ReEventTrigger trigger in triggers) { trigger.OnBeginDrag(e); trigger.OnDrag(e); }
            Assert.True(kuang.gameObject.activeSelf);
            foreach (ReEventTrigger trigger in triggers) trigger.OnEndDrag(e);
            Assert.False(kuang.gameObject.activeSelf);
            play.Do("wait 1");

            Assert.Equal(new List<int> { 4, 8 }, play.Line(2));
            // The 8 sits one Group.space below the 4, compared to three decimals.
            Assert.Equal(cards.GetChild(1).position.y - cards.GetComponent<Group>().space, cards.GetChild(2).position.y, 3);
            Assert.Equal(2, play.Pool.Count);
            Assert.Equal(CardState.MoveAble, play.Movable.MState);
        }
    }

    [Fact]
    public void Merge_ChainsDownTheLine_WithScoreExperienceAndComboLabel()
    {
        using (Play play = new Play(board: "8,4,2||||"))
        {
            play.Do("click UI_Start/TopButton");
            play.Movable.card.Num = 2;
            play.Do("drag " + Program.PathOf(play.Movable.transform) + " " + Program.PathOf(play.Lines[0]));
            HashSet<string> combos = new HashSet<string>();
            // The chain plays out over many frames, so each frame collects the text of every
            // newMup label present. 60 frames are enough for the whole chain.
            for (int i = 0; i < 60; i++)
            {
                Program.Run(Program.FrameTime);
                foreach (Transform t in play.Lines[0].GetComponentsInChildren<Transform>())
                {
                    if (t.name == "newMup") combos.Add(t.Find("BG/Text").GetComponent<Text>().text);
                }
            }
            Assert.Equal(new List<int> { 16 }, play.Line(0));
            // 4 x1, 8 x2, 16 x3
            Assert.Equal("68", play.Text("TopButton/NowSorce/NowSorce"));
            Assert.Equal(68, GameSave.Instance().GetExperience);
            Assert.Equal(new HashSet<string> { "X2", "X3" }, combos);

            // Two labels at once: each goes when its own tween ends.
            Transform sixteen = play.Lines[0].Find("Cards").GetChild(1);
            // Two labels on one card at once. The check below includes inactive children, so
            // neither label may linger after a second.
            Game(play).PlayMu_MoveUp(sixteen, 2, Color.white);
            Game(play).PlayMu_MoveUp(sixteen, 3, Color.white);
            play.Do("wait 1");
            Assert.DoesNotContain(play.Lines[0].GetComponentsInChildren<Transform>(true), t => t.name == "newMup");
        }
    }

    [Fact]
    public void Merge_Reaching2048_TakesTheCardOff_AndRaisesTheMultiplier()
    {
        using (Play play = new Play(board: "1024||||"))
        {
            play.Do("click UI_Start/TopButton");
            // 1024 + 1024 reaches 2048, so the line ends empty and the multiplier rises to 2.
            play.Movable.card.Num = 1024;
            play.DropOn(0);
            Assert.Empty(play.Line(0));
            Assert.Equal(2, GameSave.Instance().GetMuilple);
            Assert.True(play.Active("TopButton/HowManyMuilple"));
            Assert.Equal("2", play.Text("TopButton/HowManyMuilple/num"));
        }
    }

    [Fact]
    public void Trash_TakesCards_CountsDown_AndAtZeroTheVideoButtonShows()
    {
        using (Play play = new Play())
        {
            play.Do("click UI_Start/TopButton");
            // Three throws count the label down 2, 1, 0 while the pool stays at two cards. At 0
            // the can hides and the video button takes its place.
            for (int left = 2; left >= 0; left--)
            {
                play.Trash();
                Assert.Equal(left.ToString(), play.Text("TranshCan/HowMangDropLeft"));
                Assert.Equal(2, play.Pool.Count);
            }
            Assert.False(play.Active("UI_Game/TranshCan"));
            Assert.True(play.Active("UI_Game/ShiPin"));
            Assert.Equal(0, GameSave.Instance().GetHowMangDropCount_5);
        }
    }

    [Fact]
    public void Undo_TakesTheLastCardBackToThePool()
    {
        using (Play play = new Play())
        {
            play.Do("click UI_Start/TopButton");
            CardUI card = play.Movable;
            play.DropOn(0);
            Assert.True(play.Active("UI_Game/CheXiao"));
            // The undo moves the card back over a second. Then the same card is movable again and
            // the video undo button shows.
            play.Do("click UI_Game/CheXiao", "wait 1");
            Assert.Empty(play.Line(0));
            Assert.Same(card, play.Movable);
            Assert.True(play.Active("UI_Game/Shipin_CX"));
            play.DropOn(1);
            Assert.Equal(new List<int> { card.card.Num }, play.Line(1));
        }
    }

    /// <summary>
    /// A game at the level with a prop card movable (the first seed that makes the wanted one with
    /// a number some line ends with), its tip panel open once; two cards went to the trash.
    /// </summary>
    static Play PropGame(int level, int prop)
    {
        // Seeds 1 to 99 are tried in turn. Each game without the wanted prop is disposed before
        // the next one starts, and if no seed gives the prop the test fails, naming the level and
        // the prop.
        for (int seed = 1; seed < 100; seed++)
        {
            Play play = new Play(seed, level, "2|4|8|16|32");
            // CXnum_5 at 0 leaves no undo, which prop 2 needs in order to be dealt. The other
            // props are sought with one undo left.
            PlayerPrefs.SetInt("CXnum_5", prop == 2 ? 0 : 1);
            GameDefind.DJApperaPro = 1;
            play.Do("click UI_Start/TopButton");
            play.Trash();
            play.Trash();
            // The lines end with 2, 4, 8, 16 and 32, so a number up to 32 always has a line whose
            // last card matches it.
            if (play.Movable.card.GetPropNum == prop && play.Movable.card.Num <= 32) return play;
            play.Dispose();
        }
        throw new Xunit.Sdk.XunitException("no prop " + prop + " at level " + level);
    }

    [Theory]
    [InlineData(3, 0, "UI_WNP")]
    [InlineData(4, 1, "UI_Zd_")]
    [InlineData(2, 2, "UI_CX_")]
    public void Props_FromLevel2_DoTheirPart_WithTheirTipPanel(int level, int prop, string tip)
    {
        using (Play play = PropGame(level, prop))
        {
            Assert.True(play.Active("Canvas/" + tip));
            play.Do("click " + tip + "/Close");
            Assert.False(play.Active("Canvas/" + tip));
            int num = play.Movable.card.Num;
            int line = prop == 0 ? 0 : (int)System.Math.Log2(num) - 1;
            play.DropOn(line, 3);
            switch (prop)
            {
                case 0:
                    Assert.Equal(new List<int> { 4 }, play.Line(0));
                    Assert.Equal(1, GameSave.Instance().GetIs_FirstWNP);
                    break;
                // Prop 1 clears the whole line, and its first use is recorded.
                case 1:
                    Assert.Empty(play.Line(line));
                    Assert.Equal(1, GameSave.Instance().GetIs_FirstZD);
                    break;
                // Prop 2 merges with the equal last card into num * 2 and raises the undo count
                // from 0 to 1.
                case 2:
                    Assert.Equal(new List<int> { num * 2 }, play.Line(line));
                    Assert.Equal(1, GameSave.Instance().GetCXnum_5);
                    Assert.Equal(1, GameSave.Instance().GetIs_FirstCX);
                    break;
            }
            // The tip panel shows only once: after the prop is used, it stays closed.
            Assert.False(play.Active("Canvas/" + tip));
        }
    }

    [Fact]
    public void LevelUp_WhenTheBarFills_OpensTheLevelPanel()
    {
        using (Play play = new Play(board: "2||||"))
        {
            play.Do("click UI_Start/TopButton");
            // With 98 experience, the 4 from merging two 2s is enough to reach level 2, shown with
            // next level 3.
            Game(play).GetExperience = 98;
            play.Movable.card.Num = 2;
            play.DropOn(0, 3);
            Assert.Equal(2, GameSave.Instance().GetLevel);
            Assert.Equal("2", play.Text("NowLeve/Text"));
            Assert.Equal("3", play.Text("NextLeve/Text"));
            // UI_Card_CX opens on the level-up and closes with its own Close button.
            Assert.True(play.Active("Canvas/UI_Card_CX"));
            play.Do("click UI_Card_CX/Close");
            Assert.False(play.Active("Canvas/UI_Card_CX"));
        }
    }

    /// <summary>
    /// A game with four full lines and a fifth one short of full, a score of 1234, and the two
    /// pool cards set to 2 (movable) and 4: dropping the 2 on the fifth line ends the game.
    /// </summary>
    static Play GameOver()
    {
        // The fifth line is FullLine without its first "256,": seven cards ending in 128.
        Play play = new Play(board: string.Join("|", FullLine, FullLine, FullLine, FullLine, FullLine.Substring(4)));
        // The game reads its score from this key when it starts, so the score shown at the end is
        // 1234.
        PlayerPrefs.SetInt("NowSorce_five", 1234);
        play.Do("click UI_Start/TopButton");
        play.Pool[0].card.Num = 4;
        play.Movable.card.Num = 2;
        // Every line is now full and ends with 128 or the new 2. The next card, 4, matches none of
        // them, so the game ends.
        play.DropOn(4);
        return play;
    }

    [Fact]
    public void GameOver_ShowsTheEndScreenWithBestAndCurrentScore()
    {
        using (Play play = GameOver())
        {
            Assert.True(play.Active("Canvas/UI_End"));
            Assert.False(play.Active("Canvas/UI_Game"));
            // 1234 is shown as 1.2K, the best score is still 0, and the five-row save is emptied
            // at game over.
            Assert.Equal("1.2K", play.Text("UI_End/NowSorce"));
            Assert.Equal("0", play.Text("UI_End/HistorySorce"));
            Assert.Empty(GameSave.Instance().GetSave(GameMode.FiveLine));
        }
    }

    [Fact]
    public void EndScreen_Buttons()
    {
        using (Play play = GameOver())
        {
            // Setting reveals Help, JiangBei and Voice. Voice disables the Canvas's AudioSource,
            // ZhenDong switches its sprite to off, and JiangBei writes Rate:True to the console.
            play.Do("click UI_End/Setting");
            Assert.True(play.Active("UI_End/Help") && play.Active("UI_End/JiangBei") && play.Active("UI_End/Voice"));
            play.Do("click UI_End/Help");
            Assert.True(play.Active("Canvas/UI_Help"));
            play.Do("click UI_Help/Close", "click UI_End/Voice", "click UI_End/ZhenDong", "click UI_End/JiangBei");
            Assert.False(play.Active("Canvas/UI_Help"));
            Assert.Equal("voice_off", play.Find("UI_End/Voice").GetComponent<Image>().sprite.name);
            Assert.False(play.Find("Canvas").GetComponent<AudioSource>().enabled);
            Assert.Equal("zhendong_off", play.Find("UI_End/ZhenDong").GetComponent<Image>().sprite.name);
            Assert.Contains("Rate:True", play.Output.ToString());
            // Play again starts five empty lines at score 0 with three throws, and the ended
            // game's 1234 is now the best score.
            play.Do("click UI_End/PlayAgain");
            Assert.True(play.Active("Canvas/UI_Game"));
            Assert.False(play.Active("Canvas/UI_End"));
            Assert.All(Enumerable.Range(0, 5), i => Assert.Empty(play.Line(i)));
            Assert.Equal("0", play.Text("TopButton/NowSorce/NowSorce"));
            Assert.Equal("1.2K", play.Text("UI_Game/HighestSorce"));
            Assert.Equal("3", play.Text("TranshCan/HowMangDropLeft"));
        }
        using (Play play = GameOver())
        {
            // The other way out of the end screen goes back to the lobby.
            play.Do("click UI_End/GoBackHome");
            Assert.True(play.Active("Canvas/UI_Start"));
            Assert.False(play.Active("Canvas/UI_End"));
        }
    }

    [Fact]
    public void Pause_ByButtonOrBackKey_WithItsButtons()
    {
        using (Play play = new Play(board: "2||||"))
        {
            play.Do("click UI_Start/TopButton");
            play.Movable.card.Num = 2;
            // 2 + 2 = 4, so the pause screen shows a score of 4.
            play.DropOn(0);
            play.Do("click UI_Game/Stop");
            Assert.True(play.Active("Canvas/UI_Stop"));
            Assert.Equal("4", play.Text("UI_Stop/NowSorce"));
            play.Do("click UI_Stop/GoBack");
            Assert.False(play.Active("Canvas/UI_Stop"));

            // Escape pauses too. In the help opened from the pause, Escape closes the help and
            // leaves the pause open.
            play.Do("key Escape", "click UI_Stop/Setting", "click UI_Stop/Help");
            Assert.True(play.Active("Canvas/UI_Help"));
            play.Do("key Escape");
            Assert.False(play.Active("Canvas/UI_Help"));
            Assert.True(play.Active("Canvas/UI_Stop"));
            play.Do("click UI_Stop/Voice", "click UI_Stop/ZhenDong", "click UI_Stop/JiangBei");
            Assert.Equal("voice_off", play.Find("UI_Stop/Voice").GetComponent<Image>().sprite.name);
            Assert.Equal("zhendong_off", play.Find("UI_Stop/ZhenDong").GetComponent<Image>().sprite.name);
            Assert.Contains("Rate:True", play.Output.ToString());

            // Restarting from the pause clears the board and keeps 4 as the best score.
            play.Do("click UI_Stop/PlayAgain");
            Assert.False(play.Active("Canvas/UI_Stop"));
            Assert.Empty(play.Line(0));
            Assert.Equal("0", play.Text("TopButton/NowSorce/NowSorce"));
            Assert.Equal("4", play.Text("UI_Game/HighestSorce"));

            int num = play.Movable.card.Num;
            play.DropOn(1);
            play.Do("key Escape", "click UI_Stop/GoBackHome");
            Assert.True(play.Active("Canvas/UI_Start"));
            Assert.False(play.Active("Canvas/UI_Game"));
            play.Do("click UI_Start/TopButton");
            Assert.Equal(new List<int> { num }, play.Line(1));
        }
    }

    [Fact]
    public void SaveAndResume_BringsBackTheBoardAndScore()
    {
        // A new file for each run keeps this run's prefs apart from any other's, and the finally
        // deletes it.
        string file = Path.Combine(Path.GetTempPath(), "resume-" + System.Guid.NewGuid() + ".prefs");
        try
        {
            int num;
            using (Play play = new Play(board: "2||||", prefs: file))
            {
                play.Do("click UI_Start/TopButton");
                play.Movable.card.Num = 2;
                play.DropOn(0);
                num = play.Movable.card.Num;
                play.DropOn(3);
                // Quitting writes the prefs to the file, and a new Play given the same file
                // resumes the board and the score.
                play.Do("quit");
            }
            using (Play play = new Play(prefs: file))
            {
                play.Do("click UI_Start/TopButton");
                Assert.Equal(new List<int> { 4 }, play.Line(0));
                Assert.Equal(new List<int> { num }, play.Line(3));
                Assert.Equal("4", play.Text("TopButton/NowSorce/NowSorce"));
            }
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void VideoButtons_WithoutAdToast_WithACompletedAdGiveTheReward()
    {
        using (Play play = new Play())
        {
            play.Do("click UI_Start/TopButton");
            // Three throws use up the trash. With no interstitial configured, clicking the video
            // button only asks for a toast, and the button stays shown.
            for (int i = 0; i < 3; i++) play.Trash();
            play.Do("click UI_Game/ShiPin");
            Assert.Contains("Call(ShowToast, 请稍后再试)", play.Output.ToString());
            Assert.True(play.Active("UI_Game/ShiPin"));

            // With an interstitial configured and its click message sent back, the ad is shown and
            // one throw is given back, so the trash can returns.
            AndroidSDK.INTERSTITIAL = "1";
            play.Do("click UI_Game/ShiPin", "send AndroidSDK OnInterstitialAdClick 1");
            Assert.Contains("Call(ShowInterstitialAd, 1)", play.Output.ToString());
            Assert.Equal("1", play.Text("TranshCan/HowMangDropLeft"));
            Assert.True(play.Active("UI_Game/TranshCan"));

            play.DropOn(0);
            // The undo video works the same way: after the ad the undo count is 1 and CanotCX
            // shows.
            play.Do("click UI_Game/CheXiao", "wait 1", "click UI_Game/Shipin_CX", "send AndroidSDK OnInterstitialAdClick 1");
            Assert.Equal(1, GameSave.Instance().GetCXnum_5);
            Assert.True(play.Active("UI_Game/CanotCX"));
        }
    }

    [Fact]
    public void LobbyKeys_BackAsksToQuit_SpaceClearsTheSave()
    {
        using (Play play = new Play(level: 3))
        {
            // In the lobby, Escape asks the Android activity to quit.
            play.Do("key Escape");
            Assert.Contains("currentActivity.Call(AppQuit)", play.Output.ToString());
            // Only the Editor clears the save on Space; a device with a keyboard keeps it.
            Application.isEditor = false;
            try { play.Do("key Space"); }
            finally { Application.isEditor = true; }
            Assert.Equal(3, GameSave.Instance().GetLevel);
            // In the Editor, Space deletes the saved prefs, so the level falls back to 1.
            play.Do("key Space");
            Assert.False(PlayerPrefs.HasKey("Level"));
            Assert.Equal(1, GameSave.Instance().GetLevel);
        }
    }

    [Fact]
    public void NativeMessages_ReachTheirHandlers()
    {
        using (Play play = new Play())
        {
            string paid = null;
            bool rated = false;
            // The callbacks given to Call_Pay and Rate run when the matching SDK messages arrive.
            // RateBlock also stores IsRated, and GetParamBack writes the parameters to the
            // console.
            AndroidSDK.Instance.Call_Pay("6", "check", result => paid = result);
            AndroidSDK.Instance.Rate(ok => rated = ok, true);
            play.Do("send AndroidSDK PayCallBack 1", "send AndroidSDK RateBlock", "send AndroidSDK GetParamBack {}");
            Assert.Equal("1", paid);
            Assert.True(rated);
            Assert.Equal("True", PlayerPrefs.GetString("IsRated"));
            Assert.Contains("在线参数：{}", play.Output.ToString());

            AndroidSDK.BANNER = "1";
            try
            {
                play.Do("click UI_Start/TopButton", "wait 1");
                Assert.Contains("Call(ShowBannerAd)", play.Output.ToString());
                play.Do("send AndroidSDK BannerSuccessShow 1");
                // Only the output written after the banner's success message is checked, so the 12
                // seconds after it must bring no new ShowBannerAd call.
                int shown = play.Output.ToString().Length;
                play.Do("wait 12");
                Assert.DoesNotContain("Call(ShowBannerAd)", play.Output.ToString().Substring(shown));
            }
            finally
            {
                // Put back so later tests start without a banner.
                AndroidSDK.BANNER = "0";
            }
        }
    }

    [Fact]
    public void SdkDemoScene_CheckReview_WritesNotInReview()
    {
        using (Play play = new Play())
        {
            // Starts the SDK demo scene, whose CheckSecondReview button writes its answer to
            // ZYSDKExample/Output.
            Program.Start(true, 1);
            play.Do("click CheckSecondReview");
            Assert.Equal("当前不处于复查状态", play.Text("ZYSDKExample/Output"));
        }
    }

    [Fact]
    public void AdConfig_RoundTripsThroughLitJson_AndPrileTorRaisesItsEvents()
    {
        using (Play play = new Play())
        {
            ZYAGGlobalConfig global = ScriptableObject.CreateInstance<ZYAGGlobalConfig>();
            global.configVersion = 3;
            global.zoneConfigs = new List<ZYAGAdZoneConfig>
            {
                new ZYAGAdZoneConfig
                {
                    zoneName = "banner",
                    zoneType = PrileTor.ZYAGAdZoneType.Banner,
                    plaformConfigs = new List<ZYAGAdPlatformConfig>
                    {
                        new ZYAGAdPlatformConfig { platfromId = PrileTor.ZYAGAdPlatformType.Tencent, appId = "app", zoneId = "zone", percentage = 60, priority = 2 },
                    },
                },
            };
            // Encode writes the config into an object-typed JsonData. Its "pf" array holds the
            // platform entries, and each entry carries its zone's name and type besides its own
            // fields.
            JsonData json = new JsonData();
            json.SetJsonType(JsonType.Object);
            global.Encode(json);

            GameObject go = new GameObject("PrileTor");
            PrileTor priletor = go.AddComponent<PrileTor>();
            ZYAGAdPlatformConfig shown = null;
            priletor.kAdDisplayEvent += config => shown = config;
            // The message carries the first entry's JSON. PrileTor turns it into a
            // ZYAGAdPlatformConfig and raises kAdDisplayEvent with it.
            play.Do("send PrileTor OnAdDisplay " + JsonMapper.ToJson(json["pf"][0]));

            Assert.Equal("banner", shown.zoneName);
            Assert.Equal(PrileTor.ZYAGAdZoneType.Banner, shown.zoneType);
            Assert.Equal(PrileTor.ZYAGAdPlatformType.Tencent, shown.platfromId);
            Assert.Equal(("app", "zone", 60, 2), (shown.appId, shown.zoneId, shown.percentage, shown.priority));
        }
    }
}
