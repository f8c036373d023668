/// <summary>弓箭</summary>
public class ArrowController
{
    /// <summary>测试: 激光枪持续时间</summary>
    public static int TEST_JI_GUANG_QIANG_TIME = 10;
}
