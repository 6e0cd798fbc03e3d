/*
 * Fetches profile ranges and stats from the server once per session and serves later requests from
 * PhotonSessionState.cachedProfile. When the cache is set, Execute answers from it without sending
 * anything. Otherwise the base task sends the request built here, and ParseResponse fills the
 * cache. Both paths return a new ProfileResult built from the cached one.
 */
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

internal sealed class FetchProfileRequest : CompletableTask<ProfileResult>, IServiceRequest, IAnswerOnComplete<ProfileResult>, IProfileRequest
{
	public FetchProfileRequest() : base("GetStarterAccessories", "ProfileRequest", 3)
	{
	}

	protected override byte GetOperationCode()
	{
		return 113;
	}

	public override void Execute()
	{
		// On a cache hit the succeed callback runs only when an answer with one is set, but the
		// task is marked done either way.
		if (HasCacheData())
		{
			if (GetAnswer() != null && GetAnswer().succeed != null)
			{
				GetAnswer().succeed(SendCachedData());
			}
			MarkDone();
		}
		else
		{
			base.Execute();
		}
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest
		{
			Parameters = new Dictionary<byte, object>(),
			OperationCode = GetOperationCode()
		};
	}

	protected override ProfileResult ParseResponse(OperationResponse response)
	{
		Point2 firstRange = ReadRange(response, "firstRange");
		Point2 secondRange = ReadRange(response, "secondRange");
		Point2 thirdRange = ReadRange(response, "thirdRange");
		ProfileStats stats = ReadStats(response);

		var clientAnswer = new ProfileResult(firstRange, secondRange, thirdRange, stats);
		PhotonSessionState.cachedProfile = clientAnswer;

		return SendCachedData();
	}

	private ProfileStats ReadStats(OperationResponse response)
	{
		// Each section lives under its own key in a string-keyed table of Hashtables at response
		// parameter 1; count arrives as a long and is narrowed to int.
		Hashtable table = ((Dictionary<string, Hashtable>)response.Parameters[1])["stats"];
		var values = (Dictionary<string, object>)table["values"];
		int count = (int)(long)table["count"];
		float min = Convert.ToSingle(table["min"]);
		float max = Convert.ToSingle(table["max"]);
		return new ProfileStats(count, values, min, max);
	}

	private Point2 ReadRange(OperationResponse response, string key)
	{
		Hashtable table = ((Dictionary<string, Hashtable>)response.Parameters[1])[key];
		float min = Convert.ToSingle(table["min"]);
		float max = Convert.ToSingle(table["max"]);
		return new Point2(min, max);
	}

	private bool HasCacheData()
	{
		return (PhotonSessionState.cachedProfile != null);
	}

	private ProfileResult SendCachedData()
	{
		return new ProfileResult(PhotonSessionState.cachedProfile);
	}
}
