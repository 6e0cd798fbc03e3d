/// <summary>
/// Keeps an on/off headlight state per player and notifies that player's listeners when it changes.
/// Players are registered when the spawner reports the local player's id and when the message bus
/// reports a player joining, each starting with the light on. Every tick the stored inputs are
/// polled: the local player flips its light on each press of the toggle input, while any other
/// player's light simply follows its input's toggleLight value.
/// </summary>
internal sealed class HeadLightController : IDependencyInjectable, Svelto.Ticker.ITickable, Svelto.Ticker.ITickableBase
{
    private System.Collections.Generic.Dictionary<int, bool> lightStates = new System.Collections.Generic.Dictionary<int, bool>();

    private int localPlayerId;

    private System.Collections.Generic.Dictionary<int, MachineInputWrapperBase> inputs = new System.Collections.Generic.Dictionary<int, MachineInputWrapperBase>();

    private System.Collections.Generic.Dictionary<int, System.Action<bool>> listeners = new System.Collections.Generic.Dictionary<int, System.Action<bool>>();

    /// <summary>
    /// Edge flag for the local player's toggle input only; it stays true while the input is held so
    /// one press flips the light once.
    /// </summary>
    private bool togglePressed;

    private IAssetLoader targetLookup;

    private PlayerSpawner playerSpawner;

    private MessageBus messageBus;

    private TargetObjectRegistry objectRegistry;

    public HeadLightController()
    {
    }

    void IDependencyInjectable.OnDependenciesInjected()
    {
        PlayerSpawner.AddTeamListener(new System.Action<int>((int playerId) =>
            {
                // Remembered so Tick can tell the local player's input apart from remote ones.
                localPlayerId = playerId;
                int machineId = TargetLookup.GetMachineId(Simulation.Hardware.Weapons.TargetType.Player, playerId);
                UnityEngine.GameObject machine = ObjectRegistry.GetGameObject(Simulation.Hardware.Weapons.TargetType.Player, machineId);
                // Resolved through the player's machine game object; RegisterPlayer skips storing
                // it when GetComponentInChildren finds none.
                MachineInputWrapper input = machine.GetComponentInChildren<MachineInputWrapper>();
                RegisterPlayer(playerId, input);
            }));

        MessageBus.AddPlayerChangedListener(new System.Action<ChannelJoinRequest>(OnPlayerJoined));
    }

    [Svelto.IoC.Inject]
    public IAssetLoader TargetLookup
    {
        private get
        {
            return targetLookup;
        }

        set
        {
            targetLookup = value;
        }
    }

    [Svelto.IoC.Inject]
    public PlayerSpawner PlayerSpawner
    {
        private get
        {
            return playerSpawner;
        }

        set
        {
            playerSpawner = value;
        }
    }

    [Svelto.IoC.Inject]
    public MessageBus MessageBus
    {
        private get
        {
            return messageBus;
        }

        set
        {
            messageBus = value;
        }
    }

    [Svelto.IoC.Inject]
    public TargetObjectRegistry ObjectRegistry
    {
        private get
        {
            return objectRegistry;
        }

        set
        {
            objectRegistry = value;
        }
    }

    private void OnPlayerJoined(ChannelJoinRequest request)
    {
        if (request.ownerInfo.inputs != null)
        {
            // Only the first input wrapper of the joining owner is used; without inputs the player
            // still gets a state and a listener slot but is never polled by Tick.
            RegisterPlayer(request.channelId, request.ownerInfo.inputs[0]);
            return;
        }

        RegisterPlayer(request.channelId, null);
    }

    private void RegisterPlayer(int playerId, MachineInputWrapperBase input)
    {
        if (input != null)
        {
            inputs[playerId] = input;
        }

        lightStates[playerId] = true;
        // Registering a player again resets its state to on and replaces any listeners already
        // combined for it with the no-op.
        listeners[playerId] = IgnoreToggle;
    }

    public void RegisterListener(Simulation.HeadLightSwitch lightSwitch, System.Action<bool> listener)
    {
        UnityEngine.GameObject root = StringEncoder.GetRoot(lightSwitch.transform);
        int machineId = ObjectRegistry.GetId(Simulation.Hardware.Weapons.TargetType.Player, root);
        int playerId = TargetLookup.GetPlayerId(Simulation.Hardware.Weapons.TargetType.Player, machineId);
        // The player must already be registered, since listeners[playerId] is read before
        // combining and a missing key throws.
        listeners[playerId] = (System.Action<bool>)System.Delegate.Combine(listeners[playerId], listener);
    }

    public void UnregisterListener(Simulation.HeadLightSwitch lightSwitch, System.Action<bool> listener)
    {
        // Returns without change when no ObjectRegistry is injected or the switch's root object is
        // no longer registered.
        if (ObjectRegistry != null)
        {
            UnityEngine.GameObject root = StringEncoder.GetRoot(lightSwitch.transform);

            if (ObjectRegistry.HasGameObject(Simulation.Hardware.Weapons.TargetType.Player, root))
            {
                int machineId = ObjectRegistry.GetId(Simulation.Hardware.Weapons.TargetType.Player, root);
                int playerId = TargetLookup.GetPlayerId(Simulation.Hardware.Weapons.TargetType.Player, machineId);
                listeners[playerId] = (System.Action<bool>)System.Delegate.Remove(listeners[playerId], listener);
            }
        }
    }

    public void Tick(float deltaTime)
    {
        foreach (System.Collections.Generic.KeyValuePair<int, MachineInputWrapperBase> entry in inputs)
        {
            if (entry.Key == localPlayerId)
            {
                UpdateLocalLight(entry.Value.toggleLight);
            }
            else
            {
                UpdateRemoteLight(entry.Key, entry.Value.toggleLight);
            }
        }
    }

    private void UpdateLocalLight(bool toggle)
    {
        // With toggle true, true, false, true over four ticks, the light flips on the first tick,
        // holds on the second, re-arms on the third and flips again on the fourth.
        if (toggle && !togglePressed)
        {
            togglePressed = true;
            lightStates[localPlayerId] = !lightStates[localPlayerId];
            listeners[localPlayerId].Invoke(lightStates[localPlayerId]);
        }

        if (!toggle)
        {
            togglePressed = false;
        }
    }

    private void UpdateRemoteLight(int playerId, bool lightOn)
    {
        // Listeners hear only real changes, so a remote input holding the same value every tick
        // raises nothing.
        if (lightOn != lightStates[playerId])
        {
            lightStates[playerId] = lightOn;
            listeners[playerId].Invoke(lightOn);
        }
    }

    public bool GetLightState(int playerId)
    {
        return lightStates[playerId];
    }

    private static void IgnoreToggle(bool lightOn)
    {
    }
}
