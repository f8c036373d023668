/// <summary>
/// 读取 Lua 函数的第一个返回值
/// </summary>
public class UnityLuaTools
{
    public static bool getBoolValueOfLua(string module, string func)
    {
        // Throws InvalidCastException when the first return value is not a bool.
        return (bool)LuaFramework.Util.CallMethod(module, func)[0];
    }

    public static int getIntValueOfLua(string module, string func)
    {
        // Parses through text, so a value whose text is not an integer, such as 3.5, throws
        // FormatException.
        return int.Parse(LuaFramework.Util.CallMethod(module, func)[0].ToString());
    }
}
