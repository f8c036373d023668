// Stand-in for engine namespaces that the game names in a using but takes nothing from.
namespace UnityEngine.UI
{
}

namespace UnityEngine.Events
{
}
