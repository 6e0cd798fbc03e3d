using Svelto.ServiceLayer;
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;

    internal sealed class FetchMatchStateRequest : PhotonRequestBase2<agx>, IServiceRequest, IAnswerOnComplete<agx>, brw
    {
        private bool _completed;

        /// <summary>
        /// The trailing 0 is passed to the base request constructor.
        /// </summary>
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

        /// <summary>
        /// The cached session values answer the request locally unless MarkCompleted was called or
        /// any value is missing; in those cases the server is asked.
        /// </summary>
        public override void Execute()
        {
            if (_completed == false && PhotonSessionState.aetq.HasValue && PhotonSessionState.aetr.HasValue && PhotonSessionState.aets.HasValue && PhotonSessionState.aett.HasValue) {
                var result = new agx(PhotonSessionState.aetq.Value, PhotonSessionState.aets.Value, PhotonSessionState.aett.Value, PhotonSessionState.aetr.Value);
                // Succeeds synchronously, so callers get the answer before Execute returns.
                GetAnswer().succeed(result);
            } else {
                base.Execute();
            }
        }

        /// <summary>
        /// Parameter 66 holds a hashtable; a missing key makes Convert return the type's default
        /// rather than throwing.
        /// </summary>
        protected override agx ParseResponse(OperationResponse callResult)
        {
            var hashtable = callResult.Parameters[66] as Hashtable;
            uint gameId = Convert.ToUInt32(hashtable[StringTable2.aaia(462354441)]);
            uint first = Convert.ToUInt32(hashtable[StringTable2.aaia(462354460)]);
            bool second = Convert.ToBoolean(hashtable[StringTable2.aaia(462354448)]);
            uint third = Convert.ToUInt32(hashtable[StringTable2.aaia(462354490)]);
            // Caching the values lets later Execute calls skip the round trip.
            PhotonSessionState.aetq = gameId;
            PhotonSessionState.aets = first;
            PhotonSessionState.aett = second;
            PhotonSessionState.aetr = third;
            // The constructor takes the fourth value before the second here, matching the cached
            // path.
            return new agx(gameId, first, second, third);
        }
    }
