using System;

/// <summary>
/// Tells its listeners each player's maximum health as it is set.
/// </summary>
internal sealed class DamageRegistry
{
	Action<int, int> onMaxHealthSet = delegate { };

	public void Subscribe(Action<int, int> listener)
	{
		onMaxHealthSet += listener;
	}

	public void Unsubscribe(Action<int, int> listener)
	{
		onMaxHealthSet -= listener;
	}

	public void SetMaxHealth(int playerId, int maxHealth)
	{
		onMaxHealthSet(playerId, maxHealth);
	}
}
