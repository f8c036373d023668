/// <summary>战斗网络: 允许的最大断线次数 (调试面板可以调整)</summary>
public class GzNetLogic
{
    /// <summary>
    /// Created on the first call to Instance(), then shared by all callers.
    /// </summary>
    private static GzNetLogic instance;

    public static GzNetLogic Instance()
    {
        if (instance == null)
        {
            instance = new GzNetLogic();
        }
        return instance;
    }

    /// <summary>
    /// Starts at 3. addNum can raise it with no upper limit.
    /// </summary>
    public int MAX_BREAK_NUM = 3;

    public void addNum()
    {
        MAX_BREAK_NUM++;
    }

    /// <summary>最少 0 次</summary>
    public void subNum()
    {
        // This check keeps the count at 0 or above.
        if (MAX_BREAK_NUM > 0)
        {
            MAX_BREAK_NUM--;
        }
    }
}
