using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Mothership.Garage.Thumbnail;
using Svelto.ServiceLayer;
using UnityEngine;

/// <summary>
/// Downloads a thumbnail from the web services by its cache key; one never uploaded fails.
/// </summary>
internal sealed class ThumbnailLoadRequest : WebServiceRequest<Texture2D>, IServiceRequest<ThumbnailRecord>
{
	ThumbnailRecord record;

	public ThumbnailLoadRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(ThumbnailRecord thumbnail)
	{
		record = thumbnail;
	}

	protected override byte GetOperationCode()
	{
		return 15;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		// Parameter 1 is the cache id and 2 the type as an int, the same keys the render request
		// uses.
		return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, record.id }, { 2, (int)record.type } } };
	}

	protected override Texture2D ParseResponse(OperationResponse response)
	{
		// Sized from response parameters 1 (width) and 2 (height); Convert.ToInt32 accepts any
		// boxed numeric type, such as byte or long.
		return new Texture2D(Convert.ToInt32(response.Parameters[1]), Convert.ToInt32(response.Parameters[2]));
	}
}
