using System;

using Svelto.Context;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;

sealed class ConnectionStatusNotifier : IWaitForFrameworkInitialization, LongEventSource
{
    internal Action<long> readyCallbacks;

    IServiceRequestFactory requestFactory;
    IGameObjectFactory gameObjectFactory;
    LoadingScreenController loadingIndicator;

    /// <summary>
    /// Framework start sends the true-flag sync, whose answer reaches every registered
    /// readyCallbacks subscriber.
    /// </summary>
    void IWaitForFrameworkInitialization.OnFrameworkInitialized()
    {
        RemoveSyncListener(null);
    }

    [Inject]
    public IServiceRequestFactory RequestFactory
    {
        private get { return requestFactory; }
        set { requestFactory = value; }
    }

    [Inject]
    public IGameObjectFactory GameObjectFactory
    {
        private get { return gameObjectFactory; }
        set { gameObjectFactory = value; }
    }

    [Inject]
    public LoadingScreenController LoadingIndicator
    {
        private get { return loadingIndicator; }
        set { loadingIndicator = value; }
    }

    /// <summary>
    /// Subscribes and also sends a request at once, so the callback is called directly from that
    /// answer and again on every later RemoveSyncListener answer.
    /// </summary>
    public void AddTickListener(Action<long> callback)
    {
        readyCallbacks += callback;
        AddSyncListener(callback);
    }

    public void RemoveTickListener(Action<long> callback)
    {
        // Only unsubscribes. No request is sent.
        readyCallbacks -= callback;
    }

    public void AddSyncListener(Action<long> callback)
    {
        // Every request shows the indicator. Both the answer and the error path hide it.
        LoadingIndicator.Show(StringTable2.aaia(462373486));

        IServiceRequest request = RequestFactory.Create<bbw, bool>(false).SetAnswer(new ServiceAnswer<long>((long value) =>
        {
            LoadingIndicator.Hide();
            callback.Invoke(value);
        }, OnServiceError));

        request.Execute();
    }

    public void RemoveSyncListener(Action<long> callback = null)
    {
        LoadingIndicator.Show(StringTable2.aaia(462373486));

        IServiceRequest request = RequestFactory.Create<bbw, bool>(true).SetAnswer(new ServiceAnswer<long>((long value) =>
        {
            LoadingIndicator.Hide();

            // readyCallbacks is null when nothing is subscribed.
            if (readyCallbacks != null)
                readyCallbacks.Invoke(value);

            if (callback != null)
                callback.Invoke(value);
        }, OnServiceError));

        request.Execute();
    }

    public void SetListener(Action<long> callback)
    {
        singleListener = callback;
        if (callback != null)
            AddSyncListener(value =>
            {
                if (singleListener != null)
                    singleListener(value);
            });
    }

    Action<long> singleListener;

    void OnServiceError(ServiceBehaviour behaviour)
    {
        LoadingIndicator.Hide();

        ErrorReporter.ShowErrorDialog(new ErrorDialogData(behaviour.errorTitle, behaviour.errorBody,
            StringTableBase<StringTable>.Instance.GetString(StringTable2.aaia(462405065)),
            behaviour.alternativeText,
            () =>
            {
                // Retry shows the indicator again, so the Hide in the next answer or error stays
                // paired with a Show.
                LoadingIndicator.Show(StringTable2.aaia(462373486));
                behaviour.MainBehaviour.Invoke();
            },
            behaviour.Alternative), null, true);
    }
}
