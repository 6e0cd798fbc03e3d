/*
 * Fetches the match state. When all four values are cached in PhotonSessionState, it answers from
 * that cache; otherwise it sends operation 58 with no parameters. A successful server response
 * refills the cache, so later requests can skip the network.
 */
using Svelto.ServiceLayer;
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

    internal sealed class FetchMatchStateRequest : PhotonRequestBase2<MatchState>, IServiceRequest, IAnswerOnComplete<MatchState>, IFetchMatchStateRequest
    {
        /// <summary>
        /// Set by MarkCompleted. Once it is true, Execute always goes to the server even if the
        /// cache is full.
        /// </summary>
        private bool _completed;

        public FetchMatchStateRequest() : base(StringTable2.aaia(462398979), StringTable2.aaia(462354669), 0) { }

        public void MarkCompleted()
        {
            _completed = true;
        }

        protected override byte GetOperationCode() { return 58; }

        protected override OperationRequest BuildOperationRequest()
        {
            return new OperationRequest { OperationCode = GetOperationCode(), Parameters = new Dictionary<byte, object>(0) };
        }

        public override void Execute()
        {
            // All four cached values must be present; if any one is missing, the request goes to
            // the server.
            if (_completed == false && PhotonSessionState.cachedMatchGameId.HasValue && PhotonSessionState.cachedMatchThird.HasValue && PhotonSessionState.cachedMatchFirst.HasValue && PhotonSessionState.cachedMatchSecond.HasValue) {
                var result = new MatchState(PhotonSessionState.cachedMatchGameId.Value, PhotonSessionState.cachedMatchFirst.Value, PhotonSessionState.cachedMatchSecond.Value, PhotonSessionState.cachedMatchThird.Value);
                GetAnswer().succeed(result);
            } else {
                base.Execute();
            }
        }

        protected override MatchState ParseResponse(OperationResponse callResult)
        {
            // The reply holds a Hashtable under parameter 66 with four entries. They are read
            // through Convert, so boxed numbers of other widths still convert, and the second
            // entry is read as a bool.
            var hashtable = callResult.Parameters[66] as Hashtable;
            uint gameId = Convert.ToUInt32(hashtable[StringTable2.aaia(462354441)]);
            uint first = Convert.ToUInt32(hashtable[StringTable2.aaia(462354460)]);
            bool second = Convert.ToBoolean(hashtable[StringTable2.aaia(462354448)]);
            uint third = Convert.ToUInt32(hashtable[StringTable2.aaia(462354490)]);
            PhotonSessionState.cachedMatchGameId = gameId;
            PhotonSessionState.cachedMatchFirst = first;
            PhotonSessionState.cachedMatchSecond = second;
            PhotonSessionState.cachedMatchThird = third;
            return new MatchState(gameId, first, second, third);
        }
    }
