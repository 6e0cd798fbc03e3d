/*
 * Turns an injected impact command into a hard-point hit event. When the impact's destination is
 * not the local player, it looks up the target object by the impact's id and shooter id. It then
 * dispatches hit info with the object's instance id, the hit normal, and a position offset from
 * the hit point by the normal. Exceptions inside that lookup and dispatch are logged and not
 * rethrown.
 */
using System;
using Simulation.Hardware.Weapons;
using Svelto.Command;
using UnityEngine;

internal sealed class SpawnProjectileCommand : ICommand, Svelto.Command.Dispatcher.IInjectableCommand, IInjectableCommand<object> {
    private OnHardPointImpactedCommand _impact;
    [Svelto.IoC.Inject]
    public TargetRegistry TargetQuery {
      private get {
        return this._targetQuery;
      }
      set {
        this._targetQuery = value;
      }
    }
    private TargetRegistry _targetQuery;
    [Svelto.IoC.Inject]
    public IObjectFactory ObjectFactory {
      private get {
        return this._objectFactory;
      }
      set {
        this._objectFactory = value;
      }
    }
    private IObjectFactory _objectFactory;
    [Svelto.IoC.Inject]
    public HardPointImpactRegister EventDispatcher {
      private get {
        return this._eventDispatcher;
      }
      set {
        this._eventDispatcher = value;
      }
    }
    private HardPointImpactRegister _eventDispatcher;

    public ICommand Inject(object impact) {
      this._impact = impact as OnHardPointImpactedCommand;
      return this;
    }

    public void Execute() {
      if (this.TargetQuery.IsLocalPlayer(TargetType.Player, this._impact._destination))
        return;
      try {
        GameObject target = this.ObjectFactory.getElementOnCellById(this._impact._id, this._impact._shooterId);
        if (this.IsMissing(target))
          return;
        // Example: hit point (0,0,0) with normal (0,1,0) gives position (0,1,0); the offset is the
        // normal's full length.
        Vector3 hitPosition = this._impact._hitPoint + this._impact._hitNormal;
        HardPointHitInfo hitInfo = new HardPointHitInfo(target.GetInstanceID(), this._impact._hitNormal, hitPosition);
        this.EventDispatcher.Dispatch(ref hitInfo);
      } catch (Exception ex) {
        Utility.Console.LogException(ex);
      }
    }

    /// <summary>
    /// Unity's overloaded == also treats a destroyed object as null, so such a target counts as
    /// missing.
    /// </summary>
    private bool IsMissing(GameObject go) {
      return go == null;
    }
}
