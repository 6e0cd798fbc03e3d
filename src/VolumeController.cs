/// <summary>
/// Applies stored volumes to three Fabric groups, or stores the groups' current volumes when
/// nothing is saved yet.
/// </summary>
internal sealed class VolumeController : Svelto.Context.IWaitForFrameworkInitialization, dnm
{
    private Fabric.GroupComponent firstGroup;

    private Fabric.GroupComponent secondGroup;

    private Fabric.GroupComponent thirdGroup;

    private xm volumeSource;

    private VolumeChangedEvent volumeChangedEvent;

    public VolumeController()
    {
    }

    void Svelto.Context.IWaitForFrameworkInitialization.OnFrameworkInitialized()
    {
        ApplyVolumes();
    }

    [Svelto.IoC.Inject]
    internal xm VolumeSource
    {
        private get
        {
            return volumeSource;
        }

        set
        {
            volumeSource = value;
        }
    }

    [Svelto.IoC.Inject]
    internal VolumeChangedEvent VolumeChangedEvent
    {
        private get
        {
            return volumeChangedEvent;
        }

        set
        {
            volumeChangedEvent = value;
        }
    }

    /// <summary>
    /// Must run before framework initialization. ApplyVolumes reads all three groups and throws on
    /// null.
    /// </summary>
    public void SetGroups(Fabric.GroupComponent first, Fabric.GroupComponent second, Fabric.GroupComponent third)
    {
        firstGroup = first;
        secondGroup = second;
        thirdGroup = third;
    }

    private void ApplyVolumes()
    {
        // Registered before the initial read, so later volume changes reach the groups too.
        VolumeSource.llq((float first, float second, float third) =>
            {
                firstGroup.Volume = first;
                secondGroup.Volume = second;
                thirdGroup.Volume = third;
            });

        if (VolumeSource.llw())
        {
            firstGroup.Volume = VolumeSource.llx();
            secondGroup.Volume = VolumeSource.lly();
            thirdGroup.Volume = VolumeSource.llz();
            // Only the first two volumes are raised, whether loaded or stored.
            VolumeChangedEvent.Raise(firstGroup.Volume, secondGroup.Volume);
        }
        else
        {
            // Nothing stored yet: the groups' current volumes become the stored values.
            VolumeSource.lls(firstGroup.Volume, secondGroup.Volume, thirdGroup.Volume);
            VolumeChangedEvent.Raise(firstGroup.Volume, secondGroup.Volume);
        }
    }

    public void Release()
    {
        if (VolumeSource != null)
        {
            VolumeSource.lma();
        }
    }
}
