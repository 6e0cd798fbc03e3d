/// <summary>
/// Read-only machine controls: axes, mouse X and Y, fire values, and movement, light and strafe
/// flags. Only pulseAR is settable.
/// </summary>
internal interface IMachineInput
{
    float horizontalAxis { get; }

    float forwardAxis { get; }

    bool moveUpwards { get; }

    bool moveDown { get; }

    float mouseX { get; }

    float mouseY { get; }

    float fire1 { get; }

    float fire2 { get; }

    bool pulseAR { get; set; }

    bool toggleLight { get; }

    bool strafeLeft { get; }

    bool strafeRight { get; }
}
