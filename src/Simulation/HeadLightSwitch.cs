namespace Simulation
{
	using Svelto.IoC;
	using UnityEngine;

	/// <summary>
	/// The headlight of a machine: its light object is on while the controller says the player's
	/// light is on.
	/// </summary>
	internal sealed class HeadLightSwitch : MonoBehaviour
	{
		public GameObject lightObject;

		[Inject]
		internal HeadLightController Controller { private get; set; }

		void Start()
		{
			Controller.RegisterListener(this, Switch);
		}

		void OnDestroy()
		{
			Controller.UnregisterListener(this, Switch);
		}

		void Switch(bool lightOn)
		{
			lightObject.SetActive(lightOn);
		}
	}
}
