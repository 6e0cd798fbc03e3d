namespace Simulation.Hardware.Weapons.RocketLauncher
{
	/// <summary>
	/// A rocket launcher's projectile in the scene.
	/// </summary>
	internal sealed class RocketLauncherProjectileMonoBehaviour : UnityEngine.MonoBehaviour
	{
	}
}
