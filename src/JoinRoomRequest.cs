/*
 * Joins a lobby room for an authenticated client. Inject supplies a JoinRoomDependency, which
 * gives the room name, session token and optional password that are sent, and the room name that
 * is logged before sending and on reply. The reply's hashtable under parameter 17 is turned into a
 * RoomInfo. Inject must therefore come before Execute.
 */
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;
using Utility;

internal sealed class JoinRoomRequest : LobbyServiceRequest<RoomInfo>, IServiceRequest, IServiceRequest<JoinRoomDependency>, IAnswerOnComplete<RoomInfo>, IJoinRoomRequest
{
    public JoinRoomRequest() : base(StringTable2.Get(462405958), StringTable2.Get(462405984), 0)
    {
    }

    public override bool RequiresAuthentication()
    {
        return true;
    }

    protected override byte GetOperationCode()
    {
        return 1;
    }

    protected override OperationRequest BuildOperationRequest()
    {
        Dictionary<byte, object> parameters = new Dictionary<byte, object>();
        parameters[3] = _dependency.roomName;
        parameters[1] = _dependency.sessionToken;
        // A null password leaves its key out of the parameters instead of sending null.
        if (_dependency.password != null)
        {
            parameters[16] = _dependency.password;
        }
        return new OperationRequest { Parameters = parameters };
    }

    public override void Execute()
    {
        Console.Log(StringTable2.Get(462405787) + _dependency.roomName);
        base.Execute();
    }

    protected override RoomInfo ParseResponse(OperationResponse response)
    {
        Console.Log(StringTable2.Get(462405823) + _dependency.roomName);
        Hashtable roomData = (Hashtable)response.Parameters[17];
        return RoomInfo.FromHashtable(roomData);
    }

    public void Inject(JoinRoomDependency dependency)
    {
        _dependency = dependency;
    }

    JoinRoomDependency _dependency;
}
