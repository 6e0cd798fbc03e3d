using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

/// <summary>
/// Loads the cube limit of each tier and the player's tier from the lobby into the cube limits.
/// </summary>
internal sealed class CubeLimitsRequest : PhotonRequestBase2<CubeLimits>, IServiceRequest<CubeLimits>
{
	CubeLimits limits;

	public CubeLimitsRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(CubeLimits dependency)
	{
		limits = dependency;
	}

	protected override byte GetOperationCode()
	{
		return 49;
	}

	protected override CubeLimits ParseResponse(OperationResponse response)
	{
		List<RangeEntry> tiers = new List<RangeEntry>();
		foreach (uint limit in (uint[])response.Parameters[1])
			tiers.Add(new RangeEntry { maxCubes = limit });
		limits.SetTiers(tiers);
		limits.SetTier((uint)response.Parameters[2]);
		return limits;
	}
}
