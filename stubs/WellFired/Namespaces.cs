// Stand-in for the WellFired.Modules namespace, which compiled scripts import without using any of its members yet.
namespace WellFired.Modules
{
}
