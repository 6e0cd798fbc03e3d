/*
 * Drives the CPU gauge widgets. Once dependencies are injected, the presenter receives this view
 * and sets slider values, labels and invalid-state colours through the internal members. Each
 * frame, the add-power slider is kept at or above the load slider. The sliders are also forced to
 * update whenever the screen width changes.
 */
using Svelto.IoC;
using UnityEngine;

namespace Mothership.GUI
{
	internal sealed class HUDCPUPowerGauge : MonoBehaviour,
		IDependencyInjectable
	{
		public UILabel cpuLoadLabel;
		public UILabel cpuPowerLabel;
		public UISlider cpuLoadSlider;
		public UISlider cpuPowerSlider;
		public UISlider cpuAddPowerSlider;
		public AnimatedColor cpuLoadColor;
		public AnimatedColor addCpuColor;
		public UISprite addCpuArrow;

		public float tweenDuration = 0.5f;

		public Color validColor = Color.white;
		public Color invalidColor = new Color(0.9137f, 0.0f, 0.0f);

		private int _lastWidth;

		/// <summary>
		/// Runs after injection, so presenter is already set when SetGauge is called.
		/// </summary>
		void IDependencyInjectable.OnDependenciesInjected()
		{
			presenter.SetGauge(this);
		}

		[Inject]
		internal CpuPowerGaugePresenter presenter { private get; set; }

		private void UpdateHUD()
		{
			cpuPowerSlider.ForceUpdate();
			cpuLoadSlider.ForceUpdate();
			cpuAddPowerSlider.ForceUpdate();
		}

		internal float AddCpuPowerSliderValue
		{
			get {
                return cpuAddPowerSlider.value;
            }
            set {
                cpuAddPowerSlider.value = value;
            }
        }

        internal void SetCpuPowerSliderValue(float value)
        {
            cpuPowerSlider.value = value;
		}

		internal float CpuLoadSliderValue
		{
			get {
                return cpuLoadSlider.value;
            }
            set {
                cpuLoadSlider.value = value;
            }
        }

        internal void SetCpuPowerLabel(string cpuPower)
        {
            cpuPowerLabel.text = cpuPower;
        }

        internal void SetCpuLoadLabel(string cpuLoad)
        {
            cpuLoadLabel.text = cpuLoad;
        }

        internal void SetInvalidState(bool isInvalidState)
        {
            // Load falls back to the configurable validColor, while the add-power colour and arrow
            // below return to plain white.
            cpuLoadColor.color = isInvalidState ?
                invalidColor :
                validColor;
        }

        internal void SetAddCpuPowerInvalidState(bool isInvalidState)
        {
            addCpuColor.color = isInvalidState ?
                invalidColor :
                Color.white;
            addCpuArrow.color = isInvalidState
                ? invalidColor
                : Color.white;
        }

        private void Update()
        {
            // Clamps from below: with load 0.6 and add-power 0.4, add-power is raised to 0.6.
            if (cpuAddPowerSlider.value < cpuLoadSlider.value)
            {
                cpuAddPowerSlider.value = cpuLoadSlider.value;
            }

            // _lastWidth starts at 0, so the first Update with a non-zero width forces a slider
            // update.
            if (_lastWidth != Screen.width)
            {
                UpdateHUD();

                _lastWidth = Screen.width;
            }
        }
    }
}
