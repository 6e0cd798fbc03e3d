// Stand-in for the JsonFx.Json namespace, which compiled scripts import without using any of its members yet.
namespace JsonFx.Json
{
}
