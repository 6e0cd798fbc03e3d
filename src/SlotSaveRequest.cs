using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// A slot's robot (by its hash) and the thumbnail revision made of it.
/// </summary>
internal sealed class SlotSaveData
{
	public readonly UniqueSlotIdentifier uniqueSlot;
	public readonly uint xmlHash;
	public readonly uint thumbnailRevision;

	public SlotSaveData(UniqueSlotIdentifier uniqueSlot, uint xmlHash, uint thumbnailRevision)
	{
		this.uniqueSlot = uniqueSlot;
		this.xmlHash = xmlHash;
		this.thumbnailRevision = thumbnailRevision;
	}
}

/// <summary>
/// Saves on the lobby which robot a slot's thumbnail shows, so the slot is no longer dirty.
/// </summary>
internal sealed class SlotSaveRequest : PhotonRequestBase, IServiceRequest<SlotSaveData>
{
	SlotSaveData data;

	public SlotSaveRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(SlotSaveData save)
	{
		data = save;
	}

	protected override byte GetOperationCode()
	{
		return 45;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, data.uniqueSlot.slot }, { 2, data.xmlHash }, { 3, data.thumbnailRevision } } };
	}
}
