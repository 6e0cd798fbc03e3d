using System;
using Svelto.IoC;
using Svelto.ServiceLayer;
using UnityEngine;

namespace Mothership.Garage.Thumbnail
{
	/// <summary>
	/// Fetches stored thumbnails from the web services; a thumbnail that is not there gives no
	/// callback.
	/// </summary>
	internal sealed class ThumbnailStorage
	{
		[Inject]
		internal IServiceRequestFactory RequestFactory { private get; set; }

		public void LoadThumbnail(string id, Action<Texture2D> onLoaded, ThumbnailType type)
		{
			ThumbnailRecord record = new ThumbnailRecord { id = id, type = type };
			RequestFactory.Create<ThumbnailLoadRequest, ThumbnailRecord>(record).SetAnswer(new ServiceAnswer<Texture2D>(onLoaded, failure => { })).Execute();
		}
	}
}
