namespace Robocraft.GUI
{
	/// <summary>
	/// Data a generic component message carries, packed and unpacked by its type.
	/// </summary>
	internal interface IGenericComponentDataContainer
	{
		void PackData<T>(T value);

		T UnpackData<T>();
	}
}
