/*
 * Sends the player's three movement toggles to the server and, once the server answers, mirrors
 * them into PhotonSessionState. Inject must supply the FlagSettings before BuildOperationRequest
 * runs, because both that method and ParseResponse read the injected object.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

internal sealed class FlagSettingsRequest : CompletableTask<bool>, IServiceRequest, IAnswerOnComplete<bool>, IServiceRequest<FlagSettings>, IRequestHandler
{
    private FlagSettings _flagSettings;

    public FlagSettingsRequest()
        : base(StringTable2.GetString(462408711), StringTable2.GetString(462350404), 0)
    {
    }

    /// <summary>
    /// Explicit interface implementation, so the settings can only be set through an
    /// IServiceRequest&lt;FlagSettings&gt; reference.
    /// </summary>
    void IServiceRequest<FlagSettings>.Inject(FlagSettings settings)
    {
        _flagSettings = settings;
    }

    protected override OperationRequest BuildOperationRequest()
    {
        OperationRequest operationRequest = new OperationRequest();
        operationRequest.OperationCode = GetOperationCode();
        // Each toggle travels under its own byte key (141, 140, 142), so the order of the
        // initializer entries does not matter.
        operationRequest.Parameters = new Dictionary<byte, object>
        {
            {
                141,
                _flagSettings.StrafeRunToggle
            },
            {
                140,
                _flagSettings.DodgeToggle
            },
            {
                142,
                _flagSettings.BarrelRollToggle
            }
        };
        return operationRequest;
    }

    protected override bool ParseResponse(OperationResponse response)
    {
        // The response content is never read; the session state is copied from the values that
        // were sent, which is why the result is always true.
        PhotonSessionState.StrafeRunToggle = _flagSettings.StrafeRunToggle;
        PhotonSessionState.BarrelRollToggle = _flagSettings.BarrelRollToggle;
        PhotonSessionState.DodgeToggle = _flagSettings.DodgeToggle;
        return true;
    }

    [SpecialName]
    protected override byte GetOperationCode()
    {
        return 121;
    }
}
