using ChatServiceLayer;
using Svelto.ServiceLayer;

/// <summary>
/// Creates the game's service requests, each by the type its callers ask for.
/// </summary>
internal sealed class GameServiceRequestFactory : ServiceRequestFactory
{
	public GameServiceRequestFactory()
	{
		AddRelation<ServerTimeRequest, ServerTimeRequest>();
		AddRelation<bde, bde>();
		AddRelation<bbw, BalanceSyncRequest>();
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
		AddRelation<ChatChannelRequestService, ChatChannelRequestService>();
		AddRelation<DisconnectChatChannelService, DisconnectChatChannelService>();
		AddRelation<CreateCustomChannelService, CreateCustomChannelService>();
		AddRelation<LoadChatChannelsService, LoadChatChannelsService>();
		AddRelation<LoadCustomChatChannelsService, LoadCustomChatChannelsService>();
		AddRelation<GarageLoadRequest, GarageLoadRequest>();
		AddRelation<ISellRobotRequest, SellRobotRequest>();
		AddRelation<IMachineUploadTask, MachineModelUploadTask>();
		AddRelation<SlotUpdateRequest, SlotUpdateRequest>();
		AddRelation<SlotSaveRequest, SlotSaveRequest>();
		AddRelation<ThumbnailRenderRequest, ThumbnailRenderRequest>();
		AddRelation<ThumbnailLoadRequest, ThumbnailLoadRequest>();
		AddRelation<ILoadUploadSettingsRequest, LoadUploadSettingsRequest>();
		AddRelation<ILoadSubmissionCountRequest, LoadSubmissionCountRequest>();
		AddRelation<IUploadRobotRequest, UploadRobotRequest>();
		AddRelation<GetPremiumBonusRequest, GetPremiumBonusRequest>();
		AddRelation<LoadPremiumInfoRequest, LoadPremiumInfoRequest>();
		AddRelation<GetCPULevelUpDetails, GetCPULevelUpDetails>();
		AddRelation<IProcessableRequest, LeagueStatusRequest>();
		AddRelation<ConfigRequest, FriendsListRequest>();
		AddRelation<IFriendInviteRequest, FriendInviteRequest>();
		AddRelation<CategoryListRequest, CategoryListRequest>();
		AddRelation<IgnoreFriendRequest, IgnoreFriendRequest>();
		AddRelation<UnIgnorePlayerRequest, UnIgnorePlayerRequest>();
		AddRelation<SocialInviteRequest, SocialInviteRequest>();
		AddRelation<ClanJoinRequest, ClanJoinRequest>();
		AddRelation<PartyStatusRequest, FetchPartyStatusRequest>();
		AddRelation<IRequestHandler2, ClanInfoRequest>();
		AddRelation<AnotherClanRequest, ClanInfoRequest3>();
		AddRelation<JoinClanRequest, JoinClanRequest>();
		AddRelation<LeaveClanRequest, LeaveClanRequest>();
		AddRelation<ClanCreatedRequest, ClanCreatedRequest>();
		AddRelation<ClanMembersRequest, ClanMembersRequest>();
		AddRelation<GetAvatarsRequest, GetAvatarsRequest>();
		AddRelation<PartyReadyRequest, PartyReadyRequest>();
		AddRelation<PartyUnreadyRequest, PartyUnreadyRequest>();
		AddRelation<RemoveFromPartyRequest, RemoveFromPartyRequest>();
		AddRelation<LeavePartyRequest, LeavePartyRequest>();
	}
}
