/// <summary>
/// Settable directional input flags: rise, lower, left, right, forward and back, plus two legacy
/// strafe flags.
/// </summary>
internal interface IInputState
{
    bool inputRise { get; set; }

    bool inputLower { get; set; }

    bool inputRight { get; set; }

    bool inputLeft { get; set; }

    bool inputForward { get; set; }

    bool inputBack { get; set; }

    bool inputLegacyStrafeLeft { get; set; }

    bool inputLegacyStrafeRight { get; set; }
}
