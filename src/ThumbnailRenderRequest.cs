using System.Collections.Generic;
using ExitGames.Client.Photon;
using Mothership.Garage.Thumbnail;
using Svelto.ServiceLayer;

/// <summary>
/// Uploads a rendered thumbnail to the web services under its cache key.
/// </summary>
internal sealed class ThumbnailRenderRequest : WebServiceRequest<bool>, IServiceRequest<ThumbnailRecord>
{
	ThumbnailRecord record;

	public ThumbnailRenderRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(ThumbnailRecord thumbnail)
	{
		record = thumbnail;
	}

	protected override byte GetOperationCode()
	{
		return 14;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		// Same id and type keys as the load request, plus the upload texture's width as 3 and
		// height as 4.
		return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, record.id }, { 2, (int)record.type }, { 3, record.thumbnailForUpload.width }, { 4, record.thumbnailForUpload.height } } };
	}

	protected override bool ParseResponse(OperationResponse response)
	{
		// Any response that reaches here counts as success; its content is not inspected.
		return true;
	}
}
