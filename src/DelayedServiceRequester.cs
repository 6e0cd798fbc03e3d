/*
 * Batches change notifications into a single save request. Each change marks a request as pending
 * and restarts a three-second timer. Tick sends once three seconds pass with no further changes,
 * and switching to any of the listed screens sends a pending request at once. SendRequest takes
 * the changed ids from the tracker and only logs the outcome.
 */
using System;
using Svelto.DataStructures;
using Svelto.IoC;
using Svelto.ServiceLayer;
using Svelto.Ticker;

internal sealed class DelayedServiceRequester : IDependencyInjectable, ITickable
{
    private float _elapsed;
    private bool _requestPending;

    void IDependencyInjectable.OnDependenciesInjected()
    {
        changeTracker.AddChangeListener(new Action(OnChanged));
        guiScreenManager.AddScreenChangedListener(new Action(() =>
        {
            GuiScreens screen = guiScreenManager.GetCurrentScreen();
            if (screen == GuiScreens.Garage || screen == GuiScreens.RobotShop || screen == GuiScreens.PauseMenu || screen == GuiScreens.EnterPlanetDialogue || screen == GuiScreens.CubeDepot || screen == GuiScreens.ForgeScreen || screen == GuiScreens.RecyclerScreen)
            {
                if (_requestPending)
                {
                    SendRequest();
                    // Clearing the flag keeps Tick from sending again for the same batch.
                    _requestPending = false;
                }
            }
        }));
    }

    [Inject]
    public ChangeTracker changeTracker { private get; set; }

    [Inject]
    public IServiceRequestFactory serviceFactory { private get; set; }

    [Inject]
    public IGuiScreenManager guiScreenManager { private get; set; }

    public void Tick(float deltaTime)
    {
        if (_requestPending)
        {
            _elapsed += deltaTime;
            // For example, changes at 0 s and 2 s restart the timer twice, so the request goes out
            // at about 5 s.
            if (_elapsed >= 3f)
            {
                SendRequest();
                _requestPending = false;
            }
        }
    }

    private void OnChanged()
    {
        _requestPending = true;
        // Each change pushes the send back by resetting the timer.
        _elapsed = 0f;
    }

    private void SendRequest()
    {
        FasterList<int> ids = changeTracker.TakeChangedIds();
        ISaveChangesRequest request = serviceFactory.Create<ISaveChangesRequest, ChangeSet>(new ChangeSet(ids));
        request.SetAnswer(new ServiceAnswer<ChangeSet>(new Action<ChangeSet>((ChangeSet result) =>
        {
            Utility.Console.Log(StringTable2.aaia(462340024));
        }), new Action<ServiceBehaviour>(OnRequestFailed)));
        request.Execute();
    }

    private void OnRequestFailed(ServiceBehaviour behaviour)
    {
        Utility.Console.Log(StringTable2.aaia(462340033));
    }
}
