using System.Collections.Generic;

/// <summary>
/// The functions that scripts call: each handler is found by the name the script gives
/// (CallFunc.funcName) and runs with the calling automat component and the call's arguments.
/// </summary>
public class AutomatManager
{
    public delegate bool HandlerExeFunc(AutomatComponent automat, CallFunc callFunc);

    public static AutomatManager Instance = new AutomatManager();

    public Dictionary<string, HandlerExeFunc> handlerMap = new Dictionary<string, HandlerExeFunc>();
}
