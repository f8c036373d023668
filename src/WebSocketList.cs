/// <summary>
/// Holds a string, a long and two doubles in public, writable fields.
/// </summary>
class WebSocketList
{
    public string net;
    public long time;
    public double delay;
    public double fps;

    /// <summary>
    /// Copies each argument unchanged into its same-named field, with no checks.
    /// </summary>
    public WebSocketList(string net, long time, double delay, double fps){
        this.net = net;
        this.time = time;
        this.delay=delay;
        this.fps=fps;
    }
}
