/// <summary>排行榜: 排行条目建在自己下面</summary>
public class RankManager : Singleton<RankManager>
{
    public void clearAllView()
    {
        // Unity defers Destroy until later in the frame, so childCount does not change during this
        // loop and every child is reached.
        for (int i = 0; i < transform.childCount; i++)
        {
            Destroy(transform.GetChild(i).gameObject);
        }
    }
}
