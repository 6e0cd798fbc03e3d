namespace Robocraft.GUI
{
	/// <summary>
	/// A box for the data a GUI component is given: PackData stores a value, UnpackData reads it
	/// back as the type asked for.
	/// </summary>
	internal interface IGenericComponentDataContainer
	{
		void PackData<T>(T value);

		T UnpackData<T>();
	}
}
