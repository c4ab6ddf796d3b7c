/// <summary>
/// 游戏模式:五排或四排
/// </summary>
public enum GameMode
{
    FiveLine,
    FourLine,
}
