/*
 * Drives the build-mode CPU gauge: a power slider and label, a load slider and label, and an
 * add-power slider that previews load plus the selected cube's CPU. Injected sources report power
 * and limit, load, cube type, the doubled flag and build mode. Each change recomputes the selected
 * cube's cost and tweens the sliders with DOTween. Every slider value is a fraction of the hard
 * limit clamped to 0–1. SetGauge must be called before any of these events fire, because every
 * handler writes to the gauge.
 */
using System.Globalization;
using System.Text;
using DG.Tweening;
using DG.Tweening.Core;
using Mothership.GUI;
using Svelto.IoC;

internal sealed class CpuPowerGaugePresenter : IDependencyInjectable
{
    private IUintListeners _powerEvents;

    private ICubeTypeSelector _cubeEvents;

    private CubeTypeDatabase _cpuCalculator;

    private MirrorModeState _stateEvents;

    private BuildModeSelection _modeService;

    private HUDCPUPowerGauge _gauge;

    private uint _cpuPower;

    private uint _cpuLoad;

    private uint _selectedCubeCpu;

    /// <summary>
    /// Set to 2 while the doubled flag is on, otherwise 1; it multiplies the selected cube's
    /// weight.
    /// </summary>
    private uint _cpuMultiplier = 1u;

    /// <summary>
    /// Starts at uint.MaxValue, so every fraction is near 0 until the first power event supplies
    /// the real limit.
    /// </summary>
    private uint _hardLimit = uint.MaxValue;

    /// <summary>
    /// The latest load tween sequence. It is killed before each restart so that an old animation
    /// stops writing the load slider.
    /// </summary>
    private Sequence _loadSequence;

    private readonly StringBuilder _temporaryStringBuilder = new StringBuilder();
    public CpuPowerGaugePresenter() { }

    void IDependencyInjectable.OnDependenciesInjected()
    {
        PowerEvents.AddUintPairListener(OnCpuPowerChanged);
        PowerEvents.AddUintListener(OnCpuLoadChanged);
        CubeEvents.AddCubeTypeListener(OnCubeTypeChanged);
        StateEvents.AddDoubledListener(delegate (bool doubled)
        {
            _cpuMultiplier = (uint)(doubled ? 2 : 1);
            // The cost is refreshed only while mode index 0 is active.
            if (ModeService.GetModeIndex() == 0)
            {
                _selectedCubeCpu = CpuCalculator.GetCubeWeight(CubeEvents.GetCubeType()) * _cpuMultiplier;
                _loadSequence.Kill();
                _gauge.CpuLoadSliderValue = UnityEngine.Mathf.Clamp01((float)_cpuLoad / _hardLimit);
                AppendAddCpuPowerTween(DOTween.Sequence());
            }
        });
        ModeService.AddModeListener(delegate(BuildModeSelection.BuildMode mode)
        {
            // In Paint mode the selected cost is 0, so the preview shows no added CPU.
            if (mode == BuildModeSelection.BuildMode.Paint)
            {
                _selectedCubeCpu = 0u;
            }
            else
            {
                _selectedCubeCpu = CpuCalculator.GetCubeWeight(CubeEvents.GetCubeType()) * _cpuMultiplier;
            }
            _loadSequence.Kill();
            _gauge.CpuLoadSliderValue = UnityEngine.Mathf.Clamp01((float)_cpuLoad / _hardLimit);
            AppendAddCpuPowerTween(DOTween.Sequence());
        });
    }

    [Inject]
    internal IUintListeners PowerEvents
    {
        private get { return _powerEvents; }
        set { _powerEvents = value; }
    }

    [Inject]
    internal ICubeTypeSelector CubeEvents
    {
        private get { return _cubeEvents; }
        set { _cubeEvents = value; }
    }

    [Inject]
    internal CubeTypeDatabase CpuCalculator
    {
        private get { return _cpuCalculator; }
        set { _cpuCalculator = value; }
    }

    [Inject]
    internal MirrorModeState StateEvents
    {
        private get { return _stateEvents; }
        set { _stateEvents = value; }
    }

    [Inject]
    internal BuildModeSelection ModeService
    {
        private get { return _modeService; }
        set { _modeService = value; }
    }

    /// <summary>
    /// Target for the add-power slider: load plus the selected cost, capped at power. Example with
    /// power 1000 and limit 2000: load 800 plus a cube of 100 gives 0.45, while a cube of 300
    /// exceeds power and gives 0.5.
    /// </summary>
    private float GetTargetAddCpuPowerValue()
    {
        if (_cpuLoad + _selectedCubeCpu > _cpuPower)
        {
            return UnityEngine.Mathf.Clamp01((float)_cpuPower / _hardLimit);
        }
        else
        {
            return UnityEngine.Mathf.Clamp01((float)(_cpuLoad + _selectedCubeCpu) / _hardLimit);
        }
    }

    internal void SetGauge(HUDCPUPowerGauge gauge)
    {
        _gauge = gauge;
    }

    private void OnCubeTypeChanged(CubeTypeID typeID)
    {
        _selectedCubeCpu = CpuCalculator.GetCubeWeight(CubeEvents.GetCubeType()) * _cpuMultiplier;
        _loadSequence.Kill();
        _gauge.CpuLoadSliderValue = UnityEngine.Mathf.Clamp01((float)_cpuLoad / _hardLimit);
        AppendAddCpuPowerTween(DOTween.Sequence());
    }

    private void OnCpuPowerChanged(uint newCpu, uint hardLimit)
    {
        _cpuPower = newCpu;
        _hardLimit = hardLimit;
        _gauge.SetCpuPowerSliderValue(UnityEngine.Mathf.Clamp01((float)_cpuPower / _hardLimit));
        _gauge.SetCpuPowerLabel(BuildCpuPowerLabel());
    }

    private void OnCpuLoadChanged(uint newload)
    {
        bool loadRising = newload > _cpuLoad;
        _cpuLoad = newload;
        _loadSequence.Kill();
        _loadSequence = DOTween.Sequence();
        _loadSequence.Append(DOTween.To(delegate {
            return _gauge.CpuLoadSliderValue;
        }, delegate (float x) {
            _gauge.CpuLoadSliderValue = x;
        }, UnityEngine.Mathf.Clamp01((float)_cpuLoad / _hardLimit), _gauge.tweenDuration));
        _gauge.SetCpuLoadLabel(newload.ToString(StringTable2.aaia(462381453), CultureInfo.InvariantCulture));
        _gauge.SetInvalidState(_cpuLoad > _cpuPower);
        // When load rises, the preview tween is appended to the load sequence, so it starts after
        // the load slider finishes. When load falls, the preview runs in its own sequence at once.
        if (loadRising)
        {
            AppendAddCpuPowerTween(_loadSequence);
        }
        else
        {
            AppendAddCpuPowerTween(DOTween.Sequence());
        }
    }

    /// <summary>
    /// Tweens the add-power slider from its current value to the target, then flags it invalid if
    /// load plus the selected cost exceeds power. The target is computed when the tween is built,
    /// not when it plays.
    /// </summary>
    private void AppendAddCpuPowerTween(Sequence seq)
    {
        seq.Append(DOTween.To(new DOGetter<float>(GetAddCpuPowerSliderValue), delegate(float x)
        {
            _gauge.AddCpuPowerSliderValue = x;
        }, GetTargetAddCpuPowerValue(), _gauge.tweenDuration));
        seq.AppendCallback(delegate
        {
            _gauge.SetAddCpuPowerInvalidState(_cpuLoad + _selectedCubeCpu > _cpuPower);
        });
    }


    /// <summary>
    /// Reuses one StringBuilder to produce "power/limit", formatting both numbers with the same
    /// format string and the invariant culture.
    /// </summary>
    private string BuildCpuPowerLabel()
    {
        _temporaryStringBuilder.Length = 0;
        _temporaryStringBuilder.Append(_cpuPower.ToString(StringTable2.aaia(462381453), CultureInfo.InvariantCulture));
        _temporaryStringBuilder.Append('/');
        _temporaryStringBuilder.Append(_hardLimit.ToString(StringTable2.aaia(462381453), CultureInfo.InvariantCulture));
        return _temporaryStringBuilder.ToString();
    }

    private float GetAddCpuPowerSliderValue()
    {
        return _gauge.AddCpuPowerSliderValue;
    }
}
