using System;

/// <summary>
/// Whether the player has premium, and for how much longer.
/// </summary>
internal sealed class PremiumInfo
{
	readonly TimeSpan remaining;

	public PremiumInfo(TimeSpan remaining)
	{
		this.remaining = remaining;
	}

	public bool IsPremium()
	{
		return remaining > TimeSpan.Zero;
	}

	public TimeSpan GetRemaining()
	{
		return remaining;
	}
}
