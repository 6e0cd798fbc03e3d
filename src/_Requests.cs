/*
 * Two Photon service requests built from the same service-name entry. ProfileRequest sends
 * operation 20 with an empty parameter table and builds a ProfileState from response parameters 20
 * and 19. SyncCountRequest sends operation 44 with the injected SyncCount's value. On response it
 * stores that value in PhotonSessionState and answers with the same object. The two pass 3 and 0
 * as the attempts value.
 */
using System;
using System.Collections.Generic;
using Svelto.ServiceLayer;
using ExitGames.Client.Photon;

internal sealed class ProfileRequest : PhotonRequestBase2<ProfileState>, IServiceRequest, IAnswerOnComplete<ProfileState>, IProfileStateRequest
{
	public ProfileRequest() : base(StringTable2.aaia(462408711), StringTable2.aaia(462385638), 3)
	{
	}

	protected override byte GetOperationCode()
	{
		return 20;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest
		{
			Parameters = new Dictionary<byte, object>(),
			OperationCode = GetOperationCode()
		};
	}

	protected override ProfileState ParseResponse(OperationResponse response)
	{
		// Parameter 20 must be a bool and parameter 19 a string, or the casts throw.
		return new ProfileState((bool)response.Parameters[20], (string)response.Parameters[19]);
	}
}

internal sealed class SyncCountRequest : PhotonRequestBase2<SyncCount>, IServiceRequest, IAnswerOnComplete<SyncCount>, IServiceRequest<SyncCount>, ISyncCountRequest
{
	SyncCount dependency;

	public SyncCountRequest() : base(StringTable2.aaia(462408711), StringTable2.aaia(462350768), 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 44;
	}

	/// <summary>
	/// Must be called before the request runs; BuildOperationRequest and ParseResponse
	/// both dereference this value.
	/// </summary>
	public void Inject(SyncCount value)
	{
		dependency = value;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		OperationRequest request = new OperationRequest();
		request.Parameters = new Dictionary<byte, object>();
		// The uint from GetCount is sent under key 48 as an int; Convert.ToInt32 throws
		// OverflowException for values above int.MaxValue.
		request.Parameters[48] = Convert.ToInt32(dependency.GetCount());
		request.OperationCode = GetOperationCode();

		return request;
	}

	protected override SyncCount ParseResponse(OperationResponse response)
	{
		// The response contents are not read. The locally held count becomes the only synced
		// count, and the injected object itself is returned as the answer.
		PhotonSessionState.syncedCounts = new uint[] { dependency.GetCount() };

		return dependency;
	}
}
