/// <summary>
/// Connects three Fabric group volumes to stored volume settings. At framework initialization it
/// subscribes so later setting changes update all three groups, then either applies the stored
/// volumes or, when none are stored, saves the groups' current volumes as the settings. SetGroups
/// must have supplied the groups before then, since every path reads them.
/// </summary>
internal sealed class VolumeController : Svelto.Context.IWaitForFrameworkInitialization, IReleasable
{
    private Fabric.GroupComponent firstGroup;

    private Fabric.GroupComponent secondGroup;

    private Fabric.GroupComponent thirdGroup;

    private IVolumeSettings volumeSource;

    private VolumeChangedEvent volumeChangedEvent;

    public VolumeController()
    {
    }

    void Svelto.Context.IWaitForFrameworkInitialization.OnFrameworkInitialized()
    {
        ApplyVolumes();
    }

    [Svelto.IoC.Inject]
    internal IVolumeSettings VolumeSource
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

    public void SetGroups(Fabric.GroupComponent first, Fabric.GroupComponent second, Fabric.GroupComponent third)
    {
        firstGroup = first;
        secondGroup = second;
        thirdGroup = third;
    }

    private void ApplyVolumes()
    {
        VolumeSource.AddVolumesListener((float first, float second, float third) =>
            {
                firstGroup.Volume = first;
                secondGroup.Volume = second;
                thirdGroup.Volume = third;
            });

        if (VolumeSource.HasStoredVolumes())
        {
            firstGroup.Volume = VolumeSource.GetFirstVolume();
            secondGroup.Volume = VolumeSource.GetSecondVolume();
            thirdGroup.Volume = VolumeSource.GetThirdVolume();
            // Both branches raise VolumeChangedEvent with only the first and second group volumes;
            // the third is not included.
            VolumeChangedEvent.Raise(firstGroup.Volume, secondGroup.Volume);
        }
        else
        {
            // With nothing stored, the groups' own volumes become the stored values, so the groups
            // keep their levels.
            VolumeSource.SetVolumes(firstGroup.Volume, secondGroup.Volume, thirdGroup.Volume);
            VolumeChangedEvent.Raise(firstGroup.Volume, secondGroup.Volume);
        }
    }

    public void Release()
    {
        // Skips clearing when no volume source was injected.
        if (VolumeSource != null)
        {
            VolumeSource.ClearListeners();
        }
    }
}
