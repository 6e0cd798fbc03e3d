/*
 * Sends a crate category to the server as Photon operation 74 and, when answered, only writes a
 * fixed message to the console. Inject must run before the request is built.
 */
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

internal sealed class CrateCategoryRequest :
    PhotonRequestBase,
    IServiceRequest,
    IAnswerOnComplete,
    IServiceRequest<int>,
    ICrateCategoryRequest
{
    private int category;

    public CrateCategoryRequest()
        : base(StringTable2.Get(462408711), StringTable2.Get(462357352), 0)
    {
    }

    protected override byte GetOperationCode()
    {
        return 74;
    }

    public void Inject(int category)
    {
        this.category = category;
    }

    protected override OperationRequest BuildOperationRequest()
    {
        // The int from Inject is cast to Loot.CrateCategory and sent by name under key 86. A value
        // with no matching member is sent as its digits, such as "7".
        return new OperationRequest
        {
            OperationCode = this.GetOperationCode(),
            Parameters = new Dictionary<byte, object>
            {
                { 86, ((Loot.CrateCategory)this.category).ToString() },
            }
        };
    }

    protected override void OnResponse(OperationResponse operationResponse)
    {
        Utility.Console.Log(StringTable2.Get(462357127));
    }
}
