/// <summary>光泡生成的方向 与 GzLightLine 的 DT_ 常量同序</summary>
public enum DICT_TYPE
{
    DT_DOWN = 0,
    DT_UP = 1,
    DT_LEFT = 2,
    DT_RIGHT = 3,
}
