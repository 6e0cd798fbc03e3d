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

		bool listening;

		void Start()
		{
			Update();
		}

		/// <summary>
		/// The switch listens from its start, and again on the first frame after its machine is
		/// shown anew (a respawned machine is registered afresh, without listeners); hidden or
		/// gone, it stops listening.
		/// </summary>
		void Update()
		{
			if (listening)
				return;
			Controller.RegisterListener(this, Switch);
			listening = true;
		}

		void OnDisable()
		{
			if (listening)
				Controller.UnregisterListener(this, Switch);
			listening = false;
		}

		void Switch(bool lightOn)
		{
			lightObject.SetActive(lightOn);
		}
	}
}
