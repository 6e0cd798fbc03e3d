/*
 * Fires a direct weapon for the player from an ItemDropState handed over through Inject, which has
 * to run before Execute.
 */
using Simulation.Hardware.Weapons;
using Svelto.Command;
using Svelto.Command.Dispatcher;
using Svelto.IoC;

internal sealed class FireWeaponCommand : ICommand, IInjectableCommand, IInjectableCommand<object>
{
    private ItemDropState _fire;
    private WeaponHitResolver _hitResolver;
    private WeaponFeedbackService _feedbackService;
    private WeaponUsageTracker _usageTracker;
    private IAssetLoader _permissionChecker;

    [Inject]
    public WeaponHitResolver HitResolver
    {
        set => _hitResolver = value;
        private get => _hitResolver;
    }

    [Inject]
    public WeaponFeedbackService FeedbackService
    {
        set => _feedbackService = value;
        private get => _feedbackService;
    }

    [Inject]
    public WeaponUsageTracker UsageTracker
    {
        set => _usageTracker = value;
        private get => _usageTracker;
    }

    [Inject]
    public IAssetLoader PermissionChecker
    {
        set => _permissionChecker = value;
        private get => _permissionChecker;
    }

    public ICommand Inject(object item)
    {
        // The as cast leaves _fire null for any object that is not an ItemDropState.
        _fire = item as ItemDropState;
        return this;
    }

    public void Execute()
    {
        // Nothing happens unless the checker reports the player's slot alive, and the weapon state
        // is recorded before the shot is resolved.
        if (!_permissionChecker.IsAlive(TargetType.Player, _fire.Slot))
            return;

        _usageTracker.SetWeaponState(_fire, TargetType.Player);

        bool successfulFireAction = _hitResolver.FireDirectWeapon(
            _fire.Entries, _fire.Slot, _fire.GetElapsed(), TargetType.Player);

        // Only client builds send feedback, using the first entry and whether the fire action
        // succeeded.
        if (FeatureFlags.IsClient())
        {
            _feedbackService.NotifyShootDirectWeapon(
                TargetType.Player, _fire.Entries[0], successfulFireAction, _fire.Descriptor, _fire.Slot, _fire.Position, _fire.Direction);
        }
    }
}
