/*
 * Base for Photon requests that send only an operation code with no parameters. They use -1 and 0
 * as their default short and byte codes and are put on the lobby request queue instead of being
 * sent immediately.
 */
using ExitGames.Client.Photon;

internal abstract class PhotonRequestBase<T> : PhotonRequestBase2<T>
{
    public PhotonRequestBase(string serviceName, string operationName, int attempts) : base(serviceName, operationName, attempts)
    {
        // Registers a no-op alternative behaviour together with a message looked up from the
        // string table.
        serviceBehaviour.SetAlternativeBehaviour(() => { }, StringTableBase<StringTable>.Instance.GetString(StringTable2.aaia(462406325)));
    }

    protected override short GetDefaultShortCode()
    {
        return -1;
    }

    protected override byte GetDefaultByteCode()
    {
        return 0;
    }

    public override void Execute()
    {
        // Execute only enqueues the request, so it runs whenever the lobby queue reaches it.
        LobbyRequestQueue.GetInstance().Enqueue(new QueuedRequest(this));
    }

    protected override OperationRequest BuildOperationRequest()
    {
        return new OperationRequest
		{
			OperationCode = GetOperationCode()
		};
    }
}
