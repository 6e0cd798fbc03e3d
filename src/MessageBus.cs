/*
 * Relays seven kinds of game events from the code that raises them to registered listeners. Each
 * event is a delegate field that starts as an empty delegate, so raising with no listeners does
 * nothing and removing the last listener leaves that no-op behind. Adding and removing listeners
 * lock the instance; raising does not, and calls whatever delegate the field holds at that moment.
 * The session-created event builds its argument from the three injected services.
 */
using System;
using System.Runtime.CompilerServices;
using Svelto.IoC;

internal sealed class MessageBus
{
    public MessageBus()
    {
        _playerChanged = delegate { };
        _sessionCreated = delegate { };
        _playerRemoved = delegate { };
        _scoreChanged = delegate { };
        _levelChanged = delegate { };
        _healthChanged = delegate { };
        _healthUpdated = delegate { };
    }

    /// <summary>
    /// Synchronized on an instance method locks this object, so concurrent adds and removes on any
    /// of the events are serialized together.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddPlayerChangedListener(Action<ChannelJoinRequest> listener)
    {
        _playerChanged += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemovePlayerChangedListener(Action<ChannelJoinRequest> listener)
    {
        _playerChanged -= listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddSessionCreatedListener(Action<DestroyedEntity> listener)
    {
        _sessionCreated += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveSessionCreatedListener(Action<DestroyedEntity> listener)
    {
        _sessionCreated -= listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddPlayerRemovedListener(Action<ChannelJoinRequest> listener)
    {
        _playerRemoved += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemovePlayerRemovedListener(Action<ChannelJoinRequest> listener)
    {
        _playerRemoved -= listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddScoreChangedListener(Action<int, int> listener)
    {
        _scoreChanged += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveScoreChangedListener(Action<int, int> listener)
    {
        _scoreChanged -= listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddLevelChangedListener(Action<int> listener)
    {
        _levelChanged += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveLevelChangedListener(Action<int> listener)
    {
        _levelChanged -= listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddHealthChangedListener(Action<TargetEvent> listener)
    {
        _healthChanged += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveHealthChangedListener(Action<TargetEvent> listener)
    {
        _healthChanged -= listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void AddHealthUpdatedListener(Action<TargetEvent> listener)
    {
        _healthUpdated += listener;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public void RemoveHealthUpdatedListener(Action<TargetEvent> listener)
    {
        _healthUpdated -= listener;
    }

    /// <summary>
    /// Used only to construct each DestroyedEntity in RaiseSessionCreated, so they must be injected
    /// before it is called.
    /// </summary>
    [Inject] public EntityValidator ConfigProvider { private get; set; }
    [Inject] public DisconnectInfo NetworkService { private get; set; }
    [Inject] public TargetObjectRegistry TargetRegistry { private get; set; }

    /// <summary>
    /// A listener added while the event is being raised is not called this time, because the
    /// delegate read here is immutable.
    /// </summary>
    public void RaisePlayerChanged(ChannelJoinRequest request)
    {
        _playerChanged(request);
    }

    public void RaiseSessionCreated(int id, string name)
    {
        // A new DestroyedEntity is built on every raise and shared by all listeners of that call.
        _sessionCreated(new DestroyedEntity(id, name, TargetRegistry, NetworkService, ConfigProvider));
    }

    public void RaisePlayerRemoved(ChannelJoinRequest request)
    {
        _playerRemoved(request);
    }

    internal void RaiseScoreChanged(int playerId, int score)
    {
        _scoreChanged(playerId, score);
    }

    internal void RaiseHealthChanged(TargetEvent targetEvent)
    {
        _healthChanged(targetEvent);
    }

    internal void RaiseHealthUpdated(TargetEvent targetEvent)
    {
        _healthUpdated(targetEvent);
    }

    internal void RaiseLevelChanged(int level)
    {
        _levelChanged(level);
    }

    Action<ChannelJoinRequest> _playerChanged;
    Action<DestroyedEntity> _sessionCreated;
    Action<ChannelJoinRequest> _playerRemoved;
    /// <summary>
    /// Listeners receive the player id first and then the score, in the order RaiseScoreChanged
    /// passes them.
    /// </summary>
    Action<int, int> _scoreChanged;
    Action<int> _levelChanged;
    Action<TargetEvent> _healthChanged;
    Action<TargetEvent> _healthUpdated;
}
