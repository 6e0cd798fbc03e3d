/// <summary>
/// Multicast event carrying two floats; listeners are added and removed under the instance lock and
/// all called by Raise.
/// </summary>
internal sealed class VolumeChangedEvent
{
    /// <summary>
    /// Starts as a no-op so Raise works before any listener is added.
    /// </summary>
    private System.Action<float, float> listeners = new System.Action<float, float>((float first, float second) =>
        {
        });

    public VolumeChangedEvent()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void AddListener(System.Action<float, float> listener)
    {
        listeners += listener;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
    public void RemoveListener(System.Action<float, float> listener)
    {
        listeners -= listener;
    }

    public void Raise(float first, float second)
    {
        // Raise takes no lock and calls whatever delegate is current at that moment.
        listeners.Invoke(first, second);
    }
}
