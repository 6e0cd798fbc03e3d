/// <summary>
/// The shop's upload pricing: the fee and the markup on a robot's cost, and the creator's share.
/// </summary>
internal sealed class UploadSettings
{
	readonly float uploadFeeRatio;
	readonly float costMarkup;
	readonly float earningsRatio;

	public UploadSettings(float uploadFeeRatio, float costMarkup, float earningsRatio)
	{
		this.uploadFeeRatio = uploadFeeRatio;
		this.costMarkup = costMarkup;
		this.earningsRatio = earningsRatio;
	}

	public float GetUploadFeeRatio()
	{
		return uploadFeeRatio;
	}

	public float GetCostMarkup()
	{
		return costMarkup;
	}

	public float GetEarningsRatio()
	{
		return earningsRatio;
	}
}
