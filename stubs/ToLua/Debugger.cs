// Stand-in for the Lua bridge's Debugger: its log goes to the engine's log.
public static class Debugger
{
    public static bool ifLog = false;

    public static void Log(object message)
    {
        UnityEngine.Debug.Log(message);
    }

    public static void LogError(object message)
    {
        UnityEngine.Debug.LogError(message);
    }
}
