namespace Network.Events
{
	/// <summary>
	/// Events sent over the battle network; each goes as its one-byte code ahead of its payload.
	/// </summary>
	internal enum NetworkEvent : byte
	{
		FireWeapon,
		HardPointImpacted,
		LockOnNotification,
		DamageRequest,
		AssistBonusRequest,
		DestroyCubesBonusRequest,
		HealSelf,
		KillBonusRequest,
		ProtectTeamMateBonusRequest,
		DestroyCubesBonus,
		DestroyTarget,
		RespawnRequest,
		SpawnPlacement,
		ScoreChanged,
		SurrenderVote,
		SurrenderVoteState,
		CaptureTower,
		TowerCaptured,
		TeamItem,
		AiProjectile
	}
}
