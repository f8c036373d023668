/*
 * Lists the two ways of leaving matchmaking, each with a fixed integer value for the server.
 */
namespace QualifyingNetConfig
{
    /// <summary>取消匹配的操作 (按整数发给服务器)</summary>
    public enum QualifyingOperatorType
    {
        /// <summary>
        /// Explicit values keep the number sent unchanged if members are reordered.
        /// </summary>
        CancelMatch = 0,
        ExitTeam = 1,
    }
}
