/// <summary>
/// Settable float timings: teleport time, camera time and camera delay.
/// </summary>
internal interface ICameraTimings
{
    float teleportTime { get; set; }

    float cameraTime { get; set; }

    float cameraDelay { get; set; }
}
