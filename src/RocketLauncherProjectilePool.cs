using Simulation.Hardware.Weapons.RocketLauncher;

    /// <summary>
    /// Adds nothing to ObjectPool; it only gives a pool of rocket launcher projectiles its own
    /// type.
    /// </summary>
    internal sealed class RocketLauncherProjectilePool: ObjectPool<RocketLauncherProjectileMonoBehaviour>
    {

    }
