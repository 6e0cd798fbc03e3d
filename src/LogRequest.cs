/*
 * Sends Photon operation 71 with an empty parameter set. When answered, it only writes a fixed
 * message to the console and never reads the response contents.
 */
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

internal sealed class LogRequest : PhotonRequestBase, IServiceRequest, IAnswerOnComplete, ILogRequest
{
    public LogRequest()
        : base(StringTable2.Get(462408711), StringTable2.Get(462351329), 2)
    {
    }

    protected override byte GetOperationCode()
    {
        return 71;
    }

    protected override OperationRequest BuildOperationRequest()
    {
        return new OperationRequest
        {
            Parameters = new Dictionary<byte, object>(),
            OperationCode = this.GetOperationCode()
        };
    }

    protected override void OnResponse(OperationResponse response)
    {
        Utility.Console.Log(StringTable2.Get(462351107));
    }
}
