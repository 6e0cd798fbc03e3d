/*
 * Requests the player's points with operation 88 and no parameters, and returns the two values
 * found under parameter 96.
 */
using Svelto.ServiceLayer;

    internal sealed class GetPlayerStatsRequest : PhotonRequestBase2<PlayerPoints>, IServiceRequest, IAnswerOnComplete<PlayerPoints>, IGetPlayerStatsRequest
    {
        public GetPlayerStatsRequest() : base(StringTable2.aaia(462357233), StringTable2.aaia(462353222), 0) {}

        protected override byte GetOperationCode() { return 88; }

        protected override ExitGames.Client.Photon.OperationRequest BuildOperationRequest()
        {
            return new ExitGames.Client.Photon.OperationRequest() { OperationCode = GetOperationCode() };
        }

        /// <summary>
        /// The hashtable values are unboxed with (int), so each one must be stored as an Int32; any
        /// other boxed type throws InvalidCastException.
        /// </summary>
        protected override PlayerPoints ParseResponse(ExitGames.Client.Photon.OperationResponse callResult)
        {
            var hashtable = callResult.Parameters[96] as ExitGames.Client.Photon.Hashtable;
            var playerPointsData = new PlayerPoints() {  
                    ydh = (int)hashtable[StringTable2.aaia(462357040)], 
                    ydi = (int)hashtable[StringTable2.aaia(462357057)] 
                };
            return playerPointsData;
        }
    }
