/*
 * Runs the sell-robot flow around one dialog. Open records the robot id and shows the dialog. The
 * dialog's sell event locks the garage, clears the world and sends a sell request. Success removes
 * the robot after a garage refresh; failure reports the error and resets the selection after a
 * refresh. SetDialog must be called before Open or any reply, because those paths use the dialog
 * without a null check.
 */
using System;
using Svelto.Context;

internal sealed class SellRobotController : IWaitForFrameworkDestruction, IDependencyInjectable {
    private SellRobotDialog _dialog;
    /// <summary>
    /// Set by Open. It is read when the request is built and again in OnGarageRefreshed, so an Open
    /// during a pending sale changes which robot is removed.
    /// </summary>
    private uint _robotId;
    [Svelto.IoC.Inject]
    internal Svelto.ServiceLayer.IServiceRequestFactory RequestFactory {
      private get {
        return this._requestFactory;
      }
      set {
        this._requestFactory = value;
      }
    }
    private Svelto.ServiceLayer.IServiceRequestFactory _requestFactory;
    [Svelto.IoC.Inject]
    internal ICubeWorld GarageState {
      private get {
        return this._garageState;
      }
      set {
        this._garageState = value;
      }
    }
    private ICubeWorld _garageState;
    [Svelto.IoC.Inject]
    internal IModalEventSource ModalEvents {
      private get {
        return this._modalEvents;
      }
      set {
        this._modalEvents = value;
      }
    }
    private IModalEventSource _modalEvents;
    [Svelto.IoC.Inject]
    internal TextEventSource Garage {
      private get {
        return this._garage;
      }
      set {
        this._garage = value;
      }
    }
    private TextEventSource _garage;
    [Svelto.IoC.Inject]
    internal LoadingScreenController LoadingOverlay {
      private get {
        return this._loadingOverlay;
      }
      set {
        this._loadingOverlay = value;
      }
    }
    private LoadingScreenController _loadingOverlay;

    void IDependencyInjectable.OnDependenciesInjected() {
      // Any modal event closes the dialog.
      this.ModalEvents.AddListener(new Action(this.CloseDialog));
    }

    public void OnFrameworkDestroyed() {
      this.ModalEvents.RemoveListener(new Action(this.CloseDialog));
    }

    /// <summary>
    /// The handler is unhooked from the previous dialog before hooking the new one, so it stays on
    /// at most one dialog. Passing the same dialog again leaves a single subscription.
    /// </summary>
    public void SetDialog(SellRobotDialog dialog) {
      if (this._dialog != null)
        this._dialog.sellSelectedGarageSlotRobot -= new Action(this.OnSellRequested);
      this._dialog = dialog;
      this._dialog.sellSelectedGarageSlotRobot += new Action(this.OnSellRequested);
    }

    /// <summary>
    /// Only the dialog currently held is unhooked and cleared; any other dialog is ignored.
    /// </summary>
    public void ClearDialog(SellRobotDialog dialog) {
      if (!(this._dialog == dialog))
        return;
      this._dialog.sellSelectedGarageSlotRobot -= new Action(this.OnSellRequested);
      this._dialog = null;
    }

    private void CloseDialog() {
      // With no dialog set, or after it was cleared, there is nothing to close.
      if (this._dialog != null)
        this._dialog.gameObject.SetActive(false);
    }

    /// <summary>
    /// On failure the overlay is hidden, the dialog is closed and the error is reported. The garage
    /// is then refreshed, and only after that are the selection reset and the display updated.
    /// </summary>
    private void OnSellFailed(Svelto.ServiceLayer.ServiceBehaviour behaviour) {
      this.LoadingOverlay.Hide();
      this._dialog.gameObject.SetActive(false);
      ErrorReporter.Report(behaviour);
      Utility.Console.Log(StringTable2.GetString(462358700));
      this.Garage.RefreshGarage(new Action(() => {
        this.Garage.ResetSelection();
        this.Garage.UpdateDisplay();
      }));
    }

    public void Open(uint robotId) {
      this._robotId = robotId;
      this._dialog.gameObject.SetActive(true);
    }

    /// <summary>
    /// The overlay, garage lock and world clear all happen before the request is built. The request
    /// carries the current robot id.
    /// </summary>
    private void OnSellRequested() {
      this.LoadingOverlay.Show(StringTable2.GetString(462373135));
      this.Garage.Lock();
      this.GarageState.ClearWorld();
      ISellRobotRequest sellRequest = this.RequestFactory.Create<ISellRobotRequest, uint>(this._robotId);
      sellRequest.SetAnswer(new Svelto.ServiceLayer.ServiceAnswer<uint>(new Action<uint>(soldRobotId => {
        this.LoadingOverlay.Hide();
        this._dialog.gameObject.SetActive(false);
        Utility.Console.Log(StringTable2.GetString(462358687));
        // The robot is removed only after the refresh completes. The id in the reply is not used.
        this.Garage.RefreshGarage(new Action(this.OnGarageRefreshed));
      }), new Action<Svelto.ServiceLayer.ServiceBehaviour>(this.OnSellFailed)));
      sellRequest.Execute();
    }

    private void OnGarageRefreshed() {
      this.Garage.RemoveRobot(this._robotId);
      this.Garage.UpdateDisplay();
    }
}
