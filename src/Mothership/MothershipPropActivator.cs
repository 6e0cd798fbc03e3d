namespace Mothership
{
	/// <summary>
	/// Switches a prop of the mothership scene on and off.
	/// </summary>
	internal sealed class MothershipPropActivator
	{
	}
}
