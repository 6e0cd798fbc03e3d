using Svelto.ServiceLayer;

/// <summary>
/// Creates the game's service requests, each by the type its callers ask for.
/// </summary>
internal sealed class GameServiceRequestFactory : ServiceRequestFactory
{
	public GameServiceRequestFactory()
	{
		AddRelation<Simulation.SinglePlayer.ILoadDynamicCombatStatsRequest, Simulation.SinglePlayer.LoadDynamicCombatStatsRequest>();
		AddRelation<ServerTimeRequest, ServerTimeRequest>();
		AddRelation<bde, bde>();
		AddRelation<bbw, ClockSyncRequest>();
		AddRelation<dbt, SaveChangesRequest>();
		AddRelation<atx, AccountRequest>();
		AddRelation<IPhotonRequest, FetchPlayerFlagsRequest>();
		AddRelation<IRequestHandler, FlagSettingsRequest>();
		AddRelation<brw, FetchMatchStateRequest>();
		AddRelation<IProfileRequest, FetchProfileRequest>();
		AddRelation<IFetchStatsRequest, FetchStatsRequest>();
		AddRelation<gk, GetPlayerStatsRequest>();
		AddRelation<IPhotonServiceRequest, GetStringArrayRequest>();
		AddRelation<IJoinRoomRequest, JoinRoomRequest>();
		AddRelation<ILogRequest, LogRequest>();
		AddRelation<ICrateCategoryRequest, CrateCategoryRequest>();
		AddRelation<IWeaponStatsLoader, WeaponStatsRequest>();
		AddRelation<ICubeRarityLoader, CubeRarityRequest>();
		AddRelation<clg, ProfileRequest>();
		AddRelation<xx, SyncCountRequest>();
		AddRelation<cvv, ResetTutorialRobotRequest>();
		AddRelation<did, PlayerProfileRequest>();
		AddRelation<kg, ProfileUpdateRequest>();
		AddRelation<aen, FileWriteRequest>();
		AddRelation<IAnswerable, ServiceAnswerRequest>();
		AddRelation<GetClanInfoRequest, GetClanInfoRequest>();
		AddRelation<PlayerMatchDependecyRequest, PlayerMatchDependecyRequest>();
		AddRelation<PreviewMatchRequest, PreviewMatchRequest>();
	}
}
