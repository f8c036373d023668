/// <summary>上面的界面关闭, 自己重新回到栈顶时被通知</summary>
public interface UI_Pop_Listener
{
    void popUIOfShowThis();
}
