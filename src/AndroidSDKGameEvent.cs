/// <summary>
/// 原生回调(无参数)
/// </summary>
public delegate void AndroidSDKGameEvent();
