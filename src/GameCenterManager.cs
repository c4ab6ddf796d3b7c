/*
 * Wraps Unity's Social API for Game Center. A lazily built singleton keeps one BoardInfo per entry
 * in LeaderboardId and forwards sign-in and upload results to caller delegates.
 * HandleAuthenticated records the sign-in state, releases any callback registered through
 * SetGameCenterInitCallBack, and starts loading both leaderboards; their load handlers copy the
 * player's score and rank into boardInfos. A successful score report refreshes the matching board
 * the same way, and the remaining handlers only log.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;


/// <summary>
/// Result callbacks; each receives true on success and false otherwise.
/// </summary>
public delegate void UploadLeaderboard(bool issucceed);
public delegate void UploadAchievement(bool issucceed);
public delegate void GameCenterSign(bool isSucceed);
public delegate void HandLoadleLeaderboard(bool isbool);
public class GameCenterManager
{

    //单例
    private static GameCenterManager _instance;

    private GameCenterManager()
    {
    }

    public static GameCenterManager Instance
    {
        // Init runs right after construction, and field initializers have already filled
        // LeaderboardId, so boardInfos gets one entry per ID.
        get
        {
            if (_instance == null)
            {
                _instance = new GameCenterManager();
                _instance.Init();
            }
            return _instance;
        }

    }
    //初始化管理器
    private void Init()
    {

        boardInfos = new List<BoardInfo>();
        for (int i = 0; i < LeaderboardId.Length; i++)
        {

            BoardInfo board = new BoardInfo();
            board.LeaderboardId = LeaderboardId[i];
            boardInfos.Add(board);

        }

    }
    //存放ID
    public string[] LeaderboardId = new string[] { "BestScore_2048ZP2", "BestScore_2048ZP" };

    //游戏中排行榜的信息
    public List<BoardInfo> boardInfos;

    /// <summary>
    /// Cached standing of the local player on one leaderboard, matched by LeaderboardId.
    /// </summary>
    public class BoardInfo
    {
        public string LeaderboardId;

        public long localScore;
        public long maxScore;
        public int rank;

        // 注意排行榜唯一
        public ILeaderboard leaderBoard;

        /// <summary>
        /// Copies score and rank from leaderBoard.localUserScore; call it only after LoadScores has
        /// reported success, as the load handlers do.
        /// </summary>
        public void Update()
        {
            localScore = leaderBoard.localUserScore.value;
            rank = leaderBoard.localUserScore.rank;

        }
    }

    //是否成功登入GameCenter
    private bool GameCenterState;
    private string userInfo;

    /// <summary>
    /// Pending sign-in callback, invoked at most once on success and then cleared.
    /// </summary>
    private GameCenterSign InitCallback;

    private GameCenterSign signCallBack;
    /// <summary>
    /// One shared slot: a second ReportScore before the first finishes replaces the callback that
    /// receives the result.
    /// </summary>
    private UploadLeaderboard uploadScoreCallback;
    private UploadAchievement upLoadEventCallBack;
    //初始化
    public void SetGameCenterInitCallBack(GameCenterSign cb)
    {
        InitCallback = cb;

        // If sign-in already succeeded, the callback fires at once and is dropped; otherwise
        // HandleAuthenticated fires it later.
        if (GameCenterState)
        {
            cb(GameCenterState);
            InitCallback = null;
        }


    }


    //登陆平台的检查
    private void HandleAuthenticated(bool success)
    {
        GameCenterState = success;

        Debug.Log("*** HandleAuthenticated: success = " + success);

        if (success)
        {
            // a few of the properties we get from local user
            userInfo = "Username: " + Social.localUser.userName + "\n" +
            "User ID: " + Social.localUser.id + "\n" +
            "IsUnderage: " + Social.localUser.underage;
            Debug.Log("gamecenter初始化成功");
            Debug.Log(userInfo);
            // Cleared after success so that a repeated authentication does not notify twice.
            if (InitCallback != null)
            {
                InitCallback(true);
                InitCallback = null;
            }
            // Indices 0 and 1 are hard-coded, so LeaderboardId needs at least two entries; each
            // board gets its own load handler.
            boardInfos[0].leaderBoard = Social.CreateLeaderboard();
            boardInfos[0].leaderBoard.id = boardInfos[0].LeaderboardId;
            boardInfos[0].leaderBoard.LoadScores(HandLoadleLeaderboard0);
            boardInfos[1].leaderBoard = Social.CreateLeaderboard();
            boardInfos[1].leaderBoard.id = boardInfos[1].LeaderboardId;
            boardInfos[1].leaderBoard.LoadScores(HandLoadleLeaderboard1);


        }
        else
        {

            // On failure the callback is told false but kept, so a later success also reaches it.
            if (InitCallback != null)
            {
                InitCallback(false);
            }
            Debug.Log("gamecenter初始化失败");
        }
    }
    /// <summary>
    /// The player's standing is copied only when the load succeeded; after a failed load the old
    /// values remain.
    /// </summary>
    public void HandLoadleLeaderboard0(bool isbool)
    {
        if (isbool)
        {
            boardInfos[0].Update();
        }
    }
    public void HandLoadleLeaderboard1(bool isbool)
    {
        if (isbool)
        {
            boardInfos[1].Update();
        }
    }
    //展示成绩面板
    public void ShowAchievementsUI()
    {
        // show achievements UI
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
    }
    //展示排行榜面板
    public void ShowLeaderboardUI()
    {
        // show leaderboards UI
        if (Social.localUser.authenticated)
        {
            Social.ShowLeaderboardUI();
        }
    }
    //上传分数到平台
    public void ReportScore(int Score, string id, UploadLeaderboard UploadCallback)
    {
        uploadScoreCallback = UploadCallback;

        if (Social.localUser.authenticated)
        {

            if (id == boardInfos[0].LeaderboardId)
            {
            }
            if (id == boardInfos[1].LeaderboardId)
            {
            }

        }
        else
        {
            // Without an authenticated user the caller hears false at once; a null callback here
            // throws.
            uploadScoreCallback(false);
        }


    }
    /// <summary>
    /// On success the caller is told first, then the board is recreated and reloaded so boardInfos
    /// reflects the new score and rank.
    /// </summary>
    private void HandleScoreReported0(bool success)
    {
        Debug.Log("*** HandleScoreReported: success = " + success);

        if (success)
        {
            uploadScoreCallback(true);
            boardInfos[0].leaderBoard = Social.CreateLeaderboard();
            boardInfos[0].leaderBoard.id = LeaderboardId[0];
            boardInfos[0].leaderBoard.LoadScores(HandLoadleLeaderboard0);
        }
        else
        {
            uploadScoreCallback(false);
        }
    }
    private void HandleScoreReported1(bool success)
    {
        Debug.Log("*** HandleScoreReported: success = " + success);

        if (success)
        {
            uploadScoreCallback(true);
            boardInfos[1].leaderBoard = Social.CreateLeaderboard();
            boardInfos[1].leaderBoard.id = LeaderboardId[1];
            boardInfos[1].leaderBoard.LoadScores(HandLoadleLeaderboard1);
        }
        else
        {
            uploadScoreCallback(false);
        }
    }
    //上传成就
    public void ReportProgress(int number, string id)
    {

        // Without an authenticated user the progress report is dropped silently, with no callback.
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(id, number, HandleProgressReported);
        }

    }
    //请求成就回调
    private void HandleProgressReported(bool success)
    {
        Debug.Log("*** HandleProgressReported: success = " + success);
        // The result is dropped when no callback is registered.
        if (upLoadEventCallBack == null)
        {
            return;
        }
        if (success)
        {
            upLoadEventCallBack(true);
        }
        else
        {
            upLoadEventCallBack(false);
        }
    }

    /// <summary>
    /// These handlers only log what they receive and change no state.
    /// </summary>
    private void HandleFriendsLoaded(bool success)
    {
        Debug.Log("*** HandleFriendsLoaded: success = " + success);

        foreach (IUserProfile friend in Social.localUser.friends)
        {

            Debug.Log("* friend = " + friend);

        }

    }

    private void HandleAchievementsLoaded(IAchievement[] achievements)
    {

        Debug.Log("* HandleAchievementsLoaded");

        foreach (IAchievement achievement in achievements)
        {

            Debug.Log("* achievement = " + achievement);


        }

    }

    private void HandleAchievementDescriptionsLoaded(IAchievementDescription[] achievementDescriptions)
    {

        Debug.Log("*** HandleAchievementDescriptionsLoaded");

        foreach (IAchievementDescription achievementDescription in achievementDescriptions)
        {

            Debug.Log("* achievementDescription = " + achievementDescription);
        }

    }

}
