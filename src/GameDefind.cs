/// <summary>
/// 游戏的设置,部分由在线参数覆盖
/// </summary>
public static class GameDefind
{
    //每局可以丢弃的卡牌数
    public static int FiveLineCanDropCards = 3;
    /// <summary>
    /// GameSave reads these two values as the default drop counts for each mode, at the moment of
    /// reading, so any change here shows up until a count is stored.
    /// </summary>
    public static int FourLineCanDropCards = 5;

    //道具卡出现的概率 0..1
    public static float DJApperaPro = 0.2f;

    //普通模式和坑人模式的时间(分钟)
    public static int NormalGameTime = 5;
    public static int DifficultGameTime = 2;

    //分数和经验的倍数
    public static int ExperienceMup = 1;

    public static int OutIrateCount = 3;

    //评价
    public static string RateTitle = "玩的开心吗？";
    public static string RateContent = "给我们一个评价吧！";
    public static string RateSuccess = "感谢您的评价";
    public static string RateFail = "评价失败";
    public static string PJSuccess = "评价成功";
}
