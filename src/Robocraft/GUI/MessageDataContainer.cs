namespace Robocraft.GUI
{
	/// <summary>
	/// Carries one value of any type; unpacking it as another type gives that type's default.
	/// </summary>
	internal sealed class MessageDataContainer : IGenericComponentDataContainer
	{
		object data;

		public MessageDataContainer(object data)
		{
			this.data = data;
		}

		public void PackData<T>(T value)
		{
			data = value;
		}

		public T UnpackData<T>()
		{
			return data is T ? (T)data : default(T);
		}
	}
}
