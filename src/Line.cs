/// <summary>
/// 一行的数据
/// </summary>
public class Line
{
}
