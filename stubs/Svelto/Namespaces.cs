// Stand-in for the Svelto.WeakEvents namespace, which compiled scripts import without using any of its members yet.
namespace Svelto.WeakEvents
{
}
