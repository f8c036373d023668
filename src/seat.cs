/// <summary>一对宽高</summary>
public class seat
{
    private int x;
    private int y;

    public void set(int x, int y)
    {
        this.x = x;
        this.y = y;
    }

    /// <summary>
    /// Returns a new array on each call, holding x then y.
    /// </summary>
    public int[] getArray()
    {
        return new int[] { x, y };
    }
}
