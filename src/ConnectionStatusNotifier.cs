/*
 * Fetches a balance through IBalanceSyncRequest and hands the value to callbacks, showing the
 * loading indicator while a request is pending. Dependencies arrive by property injection, and
 * OnFrameworkInitialized starts one refresh with no callback. RequestBalance passes false to the
 * request factory and answers only its own callback. RefreshBalance passes true and notifies every
 * registered listener plus an optional callback. Failures go to OnServiceError, whose retry action
 * shows the indicator again and reruns the failed behaviour.
 */
using System;

using Svelto.Context;
using Svelto.Factories;
using Svelto.IoC;
using Svelto.ServiceLayer;

sealed class ConnectionStatusNotifier : IWaitForFrameworkInitialization, LongEventSource
{
    /// <summary>
    /// This is a multicast delegate. RefreshBalance invokes it, but RequestBalance does not.
    /// </summary>
    internal Action<long> balanceListeners;

    IServiceRequestFactory requestFactory;
    IGameObjectFactory gameObjectFactory;
    LoadingScreenController loadingIndicator;

    void IWaitForFrameworkInitialization.OnFrameworkInitialized()
    {
        RefreshBalance(null);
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

    public void AddBalanceListener(Action<long> callback)
    {
        // Adding a listener also fetches once for that callback, so it gets a value without
        // waiting for the next refresh.
        balanceListeners += callback;
        RequestBalance(callback);
    }

    public void RemoveBalanceListener(Action<long> callback)
    {
        balanceListeners -= callback;
    }

    public void RequestBalance(Action<long> callback)
    {
        LoadingIndicator.Show(StringTable2.aaia(462373486));

        IServiceRequest request = RequestFactory.Create<IBalanceSyncRequest, bool>(false).SetAnswer(new ServiceAnswer<long>((long value) =>
        {
            LoadingIndicator.Hide();
            // The callback is invoked without a null check, so RequestBalance needs a non-null
            // callback.
            callback.Invoke(value);
        }, OnServiceError));

        request.Execute();
    }

    public void RefreshBalance(Action<long> callback = null)
    {
        LoadingIndicator.Show(StringTable2.aaia(462373486));

        IServiceRequest request = RequestFactory.Create<IBalanceSyncRequest, bool>(true).SetAnswer(new ServiceAnswer<long>((long value) =>
        {
            LoadingIndicator.Hide();

            // The delegate is null when no listener is registered, hence the check.
            if (balanceListeners != null)
                balanceListeners.Invoke(value);

            if (callback != null)
                callback.Invoke(value);
        }, OnServiceError));

        request.Execute();
    }

    public void SetListener(Action<long> callback)
    {
        // Replaces any earlier single listener. Passing null clears it and sends no request.
        singleListener = callback;
        if (callback != null)
            RequestBalance(value =>
            {
                // Reads the field when the answer arrives, so a listener swapped or cleared before
                // the reply decides who gets the value.
                if (singleListener != null)
                    singleListener(value);
            });
    }

    Action<long> singleListener;

    void OnServiceError(ServiceBehaviour behaviour)
    {
        LoadingIndicator.Hide();

        // The retry action shows the indicator again before running MainBehaviour, to match the
        // Hide at the top of this method.
        ErrorReporter.ShowErrorDialog(new ErrorDialogData(behaviour.errorTitle, behaviour.errorBody,
            StringTableBase<StringTable>.Instance.GetString(StringTable2.aaia(462405065)),
            behaviour.alternativeText,
            () =>
            {
                LoadingIndicator.Show(StringTable2.aaia(462373486));
                behaviour.MainBehaviour.Invoke();
            },
            behaviour.Alternative), null, true);
    }
}
