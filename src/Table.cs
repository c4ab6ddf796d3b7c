/// <summary>
/// 当前对局的信息
/// </summary>
public class Table
{
    private static Table _instance;

    //当前游戏模式
    public GameMode NowGameMode;

    /// <summary>
    /// The instance is created on the first call and shared afterwards, and NowGameMode starts at
    /// the enum's default value.
    /// </summary>
    public static Table Instance()
    {
        if (_instance == null)
        {
            _instance = new Table();
        }
        return _instance;
    }
}
