using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// A garage slot and the version of its robot a new thumbnail was made for.
/// </summary>
internal sealed class SlotUpdateData
{
	public UniqueSlotIdentifier uniqueSlot;
	public uint slotVersion;
}

/// <summary>
/// Tells the lobby a slot has a new thumbnail; the answer is the slot's new thumbnail revision.
/// The lobby refuses a version its slot has moved past.
/// </summary>
internal sealed class SlotUpdateRequest : LobbyServiceRequest<uint>, IServiceRequest<SlotUpdateData>
{
	SlotUpdateData data;

	public SlotUpdateRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(SlotUpdateData update)
	{
		data = update;
	}

	protected override byte GetOperationCode()
	{
		return 43;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, data.uniqueSlot.slot }, { 2, data.slotVersion } } };
	}

	protected override uint ParseResponse(OperationResponse response)
	{
		return Convert.ToUInt32(response.Parameters[1]);
	}
}
