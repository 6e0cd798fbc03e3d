using System;
using ExitGames.Client.Photon;

/// <summary>
/// Loads the bonus, in percent, that premium gives.
/// </summary>
internal sealed class GetPremiumBonusRequest : WebServiceRequest<float>
{
	public GetPremiumBonusRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 10;
	}

	protected override float ParseResponse(OperationResponse response)
	{
		return Convert.ToSingle(response.Parameters[1]);
	}
}

/// <summary>
/// Loads how long the player's premium lasts; none left means no premium.
/// </summary>
internal sealed class LoadPremiumInfoRequest : WebServiceRequest<PremiumInfo>
{
	public LoadPremiumInfoRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 11;
	}

	protected override PremiumInfo ParseResponse(OperationResponse response)
	{
		return new PremiumInfo(TimeSpan.FromSeconds(Convert.ToInt64(response.Parameters[1])));
	}
}
