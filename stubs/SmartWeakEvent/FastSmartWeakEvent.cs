// Stand-in for the SmartWeakEvent library's FastSmartWeakEvent, an event whose handlers do not keep their targets alive; scripts only name the type yet.
namespace SmartWeakEvent
{
	public sealed class FastSmartWeakEvent<T> where T : class
	{
	}
}
