using System;
using System.Collections.Generic;
using Svelto.ServiceLayer;
using ExitGames.Client.Photon;

internal sealed class ProfileRequest : PhotonRequestBase2<bvf>, IServiceRequest, IAnswerOnComplete<bvf>, clg
{
	/// <summary>
	/// Allows three attempts.
	/// </summary>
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

	/// <summary>
	/// Response keys 20 and 19 must be present with bool and string values, or the lookup or cast
	/// throws.
	/// </summary>
	protected override bvf ParseResponse(OperationResponse response)
	{
		return new bvf((bool)response.Parameters[20], (string)response.Parameters[19]);
	}
}

internal sealed class SyncCountRequest : PhotonRequestBase2<abt>, IServiceRequest, IAnswerOnComplete<abt>, IServiceRequest<abt>, xx
{
	abt dependency;

	/// <summary>
	/// Zero attempts are passed here, unlike the three for ProfileRequest.
	/// </summary>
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
	public void Inject(abt value)
	{
		dependency = value;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		OperationRequest request = new OperationRequest();
		request.Parameters = new Dictionary<byte, object>();
		// The uint from mxk is sent under key 48 as an int; Convert.ToInt32 throws
		// OverflowException for values above int.MaxValue.
		request.Parameters[48] = Convert.ToInt32(dependency.mxk());
		request.OperationCode = GetOperationCode();

		return request;
	}

	protected override abt ParseResponse(OperationResponse response)
	{
		// On success, replaces the session array with a one-element array holding the synced
		// value; the response content itself is ignored.
		PhotonSessionState.aese = new uint[] { dependency.mxk() };

		return dependency;
	}
}
