/*
 * Holds an upgrade count and a HitResult array, both with setters, plus a read-only upgrade limit
 * and an int dispatcher.
 */
using Svelto.ECS.Legacy;

internal interface IUpgradeable
{
    int GetUpgradeCount();
    void SetUpgradeCount(int count);
    HitResult[] GetUpgrades();
    void SetUpgrades(HitResult[] upgrades);
    int GetUpgradeLimit();
    Dispatcher<IUpgradeable, int> GetUpgradeDispatcher();
}
