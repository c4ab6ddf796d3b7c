/// <summary>
/// 原生回调(一个参数)
/// </summary>
public delegate void AndroidSDKGameEvent<T>(T value);
