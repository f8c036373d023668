/*
 * Declares the ranked-match client status; NONE is its only value and QualifyingDataManager's
 * starting status.
 */
namespace Qualifying
{
    /// <summary>排位赛客户端状态</summary>
    public enum QualifyingClientStatus
    {
        NONE,
    }
}
