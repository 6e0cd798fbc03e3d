using System.Collections.Generic;
using Authentication;
using Svelto.Command;
using Svelto.DataStructures;
using Svelto.IoC;
using Svelto.ServiceLayer;

    internal sealed class PracticeLobbyCommand : ICommand, IInjectableCommand<GameModeRequest>
    {
        private GameModeRequest gameModeRequest;

        [Inject] public ServiceRequestFactory ServiceRequests
        {
            private get;
            set;
        }

        [Inject] public CallbackRegistry MatchSession
        {
            private get;
            set;
        }

        [Inject] public FeatureFlags GameFlow
        {
            private get;
            set;
        }

        [Inject] public IServiceRequestFactory ServiceRequestFactory
        {
            private get;
            set;
        }

        [Inject] public PracticeStateController PracticeState
        {
            private get;
            set;
        }

        [Inject] public PlayerIdProvider PlayerDataStore
        {
            private get;
            set;
        }

        [Inject] public LobbyStateController LobbyState
        {
            private get;
            set;
        }

        /// <summary>
        /// The stored request only supplies the name passed to AskForTrainingMatch at the end.
        /// </summary>
        public ICommand Inject(GameModeRequest listener)
        {
            this.gameModeRequest = listener;

            return this;
        }

        public void Execute()
        {
            // Practice and lobby state are cleared before any request is made, so answers start
            // from empty state.
            this.PracticeState.Reset();
            this.LobbyState.Clear();
            
            this.ServiceRequests.Create<GetClanInfoRequest>().SetAnswer(new ServiceAnswer<ReadOnlyDictionary<string, ClanInfo>>(OnClanAvatarsRequestAnswer)).Execute();
        }

        private void OnClanAvatarsRequestAnswer(ReadOnlyDictionary<string, ClanInfo> clanInfos)
        {
            // The clan avatars are copied out of the answer before being captured by the next
            // callback.
            var dict = new Dictionary<string, byte[]>(clanInfos.Count);
            foreach (var info in clanInfos)
            {
                dict.Add(info.Key, info.Value.ClanAvatar);
            }

            // Requests run as a chain: clan info, then avatar data, then player dependencies. Each
            // callback passes the earlier results on to the next one.
            this.ServiceRequestFactory.Create<IAnswerable>()
                .SetAnswer(new ServiceAnswer<AvatarData>((response) => OnMatchMetaDataAnswer(response, new ReadOnlyDictionary<string, byte[]>(dict))))
                .Execute();
        }

        private void OnMatchMetaDataAnswer(AvatarData commanderMetadata, ReadOnlyDictionary<string, byte[]> clanAvatars)
        {
            this.ServiceRequests.Create<PlayerMatchDependecyRequest>().SetAnswer(new ServiceAnswer<ReadOnlyDictionary<string, PlayerDataDependency>>((dependencies) => OnDependenciesAnswer(dependencies, commanderMetadata, clanAvatars))).Execute();
        }

        private void OnDependenciesAnswer(ReadOnlyDictionary<string, PlayerDataDependency> dependencies, AvatarData commanderMetaData, ReadOnlyDictionary<string, byte[]> clanAvatars)
        {
            this.PlayerDataStore.SetPlayerDataDependency(new Dictionary<string, PlayerDataDependency>(dependencies));

            var commanderMetaDatas = new Dictionary<string, AvatarData> { { User.Instance().Username, commanderMetaData } };

            var avatarBag = new List<int>();

            // First fill the bag with all avatar indexes
            for (var i = 0; i < PresetAvatarMap.BUILTIN_AVATAR; i++)
            {
                // A built-in avatar index is left out only when the local commander uses a preset
                // (not a local file) with that index, so no other member gets the same preset
                // avatar as the local player.
                if (commanderMetaData.commanderAvatar.isLocalFile)
                {
                    avatarBag.Add(i);
                }
                else if (commanderMetaData.commanderAvatar.urlHash != i)
                {
                    avatarBag.Add(i);
                }
            }

            var numAvatarsLeft = avatarBag.Count;

            // Seeded from the millisecond part of the clock, so the seed is always in 0-999.
            var rand = new System.Random(System.DateTime.UtcNow.Millisecond);
            foreach (var invitedMember in dependencies)
            {
                var member = invitedMember.Key;

                if (member == User.Instance().Username)
                {
                    continue;
                }

                // Picks uniformly among the first numAvatarsLeft entries, which are the avatars
                // not yet handed out in this round. For example, with bag [0,1,2,3] and index 1,
                // avatar 1 is used, swapped to the end giving [0,3,2,1], and the next draw only
                // sees [0,3,2].
                var index = rand.Next(0, numAvatarsLeft);

                var metaData = new AvatarData(new CommanderAvatarDependency(false, avatarBag[index]), new CommanderImageDependency(null, ImageFormat.Png));
                commanderMetaDatas.Add(member, metaData);

                var temp = avatarBag[numAvatarsLeft - 1];
                avatarBag[numAvatarsLeft - 1] = avatarBag[index];
                avatarBag[index] = temp;

                numAvatarsLeft--;
                // Once every bag entry has been used the whole bag becomes drawable again, so
                // avatars only repeat after all of them have been handed out once.
                if (numAvatarsLeft == 0)
                {
                    numAvatarsLeft = avatarBag.Count;
                }
            }

            var commanderMetaDataDependencies = new ReadOnlyDictionary<string, AvatarData>(commanderMetaDatas);

            var previewMatchRequest = this.ServiceRequests.Create<PreviewMatchRequest>();
            previewMatchRequest.Inject(commanderMetaDataDependencies);
            previewMatchRequest.Execute();

            var broadcastData = new SessionDescriptor(StringTable2.GetString(462371314), 0, string.Empty, GameModeType.PraticeMode, System.DateTime.UtcNow, null);

            var clanInfos = new Dictionary<string, ClanInfo>(clanAvatars.Count);
            foreach (var clanAvatar in clanAvatars)
            {
                // Every clan gets the same name string and keeps its own avatar bytes.
                clanInfos.Add(clanAvatar.Key, new ClanInfo(StringTable2.GetString(462371074), clanAvatar.Value));
            }

            var teamContext = new ClanLoadResult(dependencies, broadcastData, commanderMetaDataDependencies, new ReadOnlyDictionary<string, ClanInfo>(clanInfos));
            
            // Team data is pushed to the match session before the training match is requested.
            this.MatchSession.UpdateTeamData(teamContext);
            
            this.GameFlow.AskForTrainingMatch(GameModeType.PraticeMode, this.gameModeRequest.GetName());
        }
    }
