/*
 * Clears the inherited isSet flag whenever the injected int observable reports a change. The
 * observer is created and hooked up after injection, and its action is removed on framework
 * destruction. The reported value itself is ignored; any change clears the flag.
 */
using Svelto.Context;

internal sealed class ResetFlagObserver : ResettableFlag, IWaitForFrameworkDestruction, IDependencyInjectable {
    [Svelto.IoC.Inject]
    public IntObservable EventBus {
      private get {
        return this._eventBus;
      }
      set {
        this._eventBus = value;
      }
    }
    private IntObservable _eventBus;
    private IntObserver _observer;

    public void OnDependenciesInjected() {
      this._observer = new IntObserver(this.EventBus);
      this._observer.AddAction(new Svelto.Observer.ObserverAction<int>(this.OnValueChanged));
    }

    private void OnValueChanged(ref int value) {
      this.isSet = false;
    }

    public void OnFrameworkDestroyed() {
      this._observer.RemoveAction(new Svelto.Observer.ObserverAction<int>(this.OnValueChanged));
    }
}
