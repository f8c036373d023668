/// <summary>上报延迟的 http 请求类型</summary>
public enum ReportHttpTaskType
{
    /// <summary>
    /// ReportServer sends the member name from ToString, not its number, so renaming a member
    /// changes the reported type.
    /// </summary>
    HttpTaskType_FirstCharge,
    HttpTaskType_GetVedioCountDown,
    HttpTaskType_OperateDiamond,
}
