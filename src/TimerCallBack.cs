/// <summary>
/// Callback taking one object argument, the same signature as OnWaitCallBack.
/// </summary>
public delegate void TimerCallBack(object value);
