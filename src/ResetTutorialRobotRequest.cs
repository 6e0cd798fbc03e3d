/*
 * Sends operation 128 with the injected robot id. On reply, it clears four cached fields of that
 * robot in PhotonSessionState.robotCaches and returns the id. Inject must run before the request
 * is built.
 */
using System;
using System.Collections.Generic;

using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

sealed class ResetTutorialRobotRequest: CompletableTask<uint>, IServiceRequest, IAnswerOnComplete<uint>, IServiceRequest<ResetTutorialRobotData>, IResetTutorialRobotRequest
{
    ResetTutorialRobotData payload;
    public ResetTutorialRobotRequest(): base(StringTable2.aaia(462398979), StringTable2.aaia(462351228), 0)
    {}


    protected override byte GetOperationCode()
    {
        return 128;
    }

    public void Inject(ResetTutorialRobotData injectable)
    {
        payload = injectable;
    }

    protected override OperationRequest BuildOperationRequest()
    {
        OperationRequest op = new OperationRequest();

        op.Parameters = new Dictionary<byte, object>();

        // Request key 148 carries the robot id converted to int.
        op.Parameters[148] = Convert.ToInt32(payload.robotId);

        op.OperationCode = this.GetOperationCode();

        return op;
    }

    protected override void OnFailed(Exception exception)
    {
        // Completion is marked before base.OnFailed runs.
        MarkDone();

        base.OnFailed(exception);
    }

    protected override uint ParseResponse(OperationResponse response)
    {
        // The reply carries the id under key 48, not the request's 148. It is read as an int and
        // cast to uint, so a negative value becomes a large unsigned id.
        uint id = (uint)Convert.ToInt32(response.Parameters[48]);

        PhotonSessionState.robotCaches[id].ameh = null;
        PhotonSessionState.robotCaches[id].amek = null;
        PhotonSessionState.robotCaches[id].amem = null;
        PhotonSessionState.robotCaches[id].amei = null;

        return id;
    }
}
