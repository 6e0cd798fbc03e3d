/// <summary>
/// How much each of several like parts gives, by how many there are: the scale for a count is its
/// entry, counting from one; counts past the last entry keep the last scale.
/// </summary>
internal sealed class DiminishingReturns
{
	public float[] scaleByCount = { 1f };

	public float GetScale(int count)
	{
		int index = count < 1 ? 0 : count > scaleByCount.Length ? scaleByCount.Length - 1 : count - 1;
		return scaleByCount[index];
	}
}
