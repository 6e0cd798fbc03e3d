// Stand-in for the Svelto.WeakEvents and Svelto.Factories namespaces, which compiled scripts import without using any of their members yet.
namespace Svelto.WeakEvents
{
}

namespace Svelto.Factories
{
}
