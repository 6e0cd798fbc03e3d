namespace Mothership.Garage.Thumbnail
{
	/// <summary>
	/// What a thumbnail shows.
	/// </summary>
	internal enum ThumbnailType
	{
		Garage,
		Shop
	}
}
