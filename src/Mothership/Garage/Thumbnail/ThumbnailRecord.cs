using UnityEngine;

namespace Mothership.Garage.Thumbnail
{
	/// <summary>
	/// A thumbnail under its cache key, with the texture to upload.
	/// </summary>
	internal sealed class ThumbnailRecord
	{
		public ThumbnailType type;
		public string id;
		public Texture2D thumbnailForUpload;
	}
}
