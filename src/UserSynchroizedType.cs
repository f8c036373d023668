/// <summary>用户数据和服务器的同步状态</summary>
public enum UserSynchroizedType
{
    /// <summary>
    /// First member, so a default-initialized value reads as NotSynchronized.
    /// </summary>
    NotSynchronized,
    SynchronizedFinish,
}
