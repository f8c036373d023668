/*
 * Polls the team status by calling QualifyingNetManager every POLL_TIME seconds through Unity's
 * InvokeRepeating on this singleton component.
 */
namespace Qualifying
{
    /// <summary>组队后每 POLL_TIME 秒轮询一次队伍状态</summary>
    public class QualifyingPollingStatusProxy : Singleton<QualifyingPollingStatusProxy>
    {
        public const float POLL_TIME = 2f;

        public void StartPolling()
        {
            // Cancelling first keeps repeated StartPolling calls from stacking schedules; the
            // first poll runs at once because the delay is 0.
            CancelInvoke("Poll");
            InvokeRepeating("Poll", 0f, POLL_TIME);
        }

        void Poll()
        {
            QualifyingNetManager.Instance.C2S_PollingStatus();
        }
    }
}
