// Stand-in for the UnityEngine.UI namespace, which compiled scripts import without using any of its members yet.
namespace UnityEngine.UI
{
}
