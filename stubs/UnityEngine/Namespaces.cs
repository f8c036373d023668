// Stand-in for engine namespaces that the game names in a using but takes nothing from.
namespace UnityEngine.UI
{
}

namespace UnityEngine.Events
{
}

namespace UnityEngine.Networking
{
    /// <summary>A web request: only its address is kept; nothing here sends it.</summary>
    public class UnityWebRequest
    {
        public string url;
    }
}
