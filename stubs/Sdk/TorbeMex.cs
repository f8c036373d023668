// Stand-in for a third-party plug-in whose namespace the debug panel names in a using and takes
// nothing from.
namespace TorbeMex
{
}
