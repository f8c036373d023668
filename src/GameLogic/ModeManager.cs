/*
 * Holds the current game mode in one static field. It starts as eOneUnlimited until setModeType
 * changes it.
 */
namespace GameLogic
{
    /// <summary>当前游戏模式</summary>
    public class ModeManager
    {
        private static EModeType modeType = EModeType.eOneUnlimited;

        public static void setModeType(EModeType type)
        {
            modeType = type;
        }

        public static EModeType getModeType()
        {
            return modeType;
        }
    }
}
