/*
 * Aggregates the aerofoils that share one rigidbody into machine-wide lift, carry capacity and a
 * speed-dependent angular drag. Aerofoils join through Register and leave through Unregister, and
 * the first one registered supplies the rigidbody and its base drag. Each physics tick may run
 * Recalculate, which sums per-aerofoil values and writes distance-to-COM ratios back onto every
 * aerofoil. The tick then sets the rigidbody's angular drag from those sums and the current speed.
 * Stun events and alignment-rectifier start/end both toggle one shared enabled flag, which is
 * pushed to every registered aerofoil.
 */
using System.Collections.Generic;
using Svelto.Context;
using Svelto.ES.Legacy;
using Svelto.IoC;
using Svelto.Observer;
using Svelto.Ticker;
using UnityEngine;

internal sealed class AerofoilController : IWaitForFrameworkDestruction, IWaitForFrameworkInitialization, IComponent, IPhysicallyTickable, ITickableBase, IAlignmentRectifierListener
{
    private Rigidbody _rigidbody;

    private float _baseAngularDrag;

    private float _angularDragMax;

    private float _optimumVelocity;

    private float _invOptimumVelocity;

    /// <summary>
    /// Seconds left until the next Recalculate. It starts at 0, so the first PhysicsTick
    /// recalculates at once, and after that it recalculates once per second of physics time.
    /// </summary>
    private float _recalculateTimer;

    private MachineStunObserver _observers;

    private float _lift;

    private float _carryCapacity;

    private HashSet<CubeAerofoil> _aerofoils = new HashSet<CubeAerofoil>();

    private float _numAerofoilsForMaxAngularDrag = 1f;

    /// <summary>
    /// Aerofoils that register later receive the current value of this flag in Register.
    /// </summary>
    private bool _functionalsEnabled = true;

    [Inject]
    internal MachineStunObserver Observers
    {
        private get { return _observers; }
        set { _observers = value; }
    }

    public float GetLift()
    {
        return _lift;
    }

    public void SetLift(float totalOptimumCarriedMassVertical)
    {
        _lift = totalOptimumCarriedMassVertical;
    }

    public float GetCarryCapacity()
    {
        return _carryCapacity;
    }

    public void SetCarryCapacity(float totalOptimumCarriedMassHorizontal)
    {
        _carryCapacity = totalOptimumCarriedMassHorizontal;
    }

    public void OnFrameworkInitialized()
    {
        Observers.AddAction(new ObserverAction<MachineStunnedData>(OnMachineStunned));
    }

    public void OnFrameworkDestroyed()
    {
        Observers.RemoveAction(new ObserverAction<MachineStunnedData>(OnMachineStunned));
    }

    private void OnMachineStunned(ref MachineStunnedData stunData)
    {
        _functionalsEnabled = stunData.isStunned == false;

        TurnOnOrOffAerofoilComponents();
    }

    public void AlignmentRectifierStarted()
    {
        _functionalsEnabled = false;
        TurnOnOrOffAerofoilComponents();
    }

    public void AlignmentRectifierEnded()
    {
        _functionalsEnabled = true;
        TurnOnOrOffAerofoilComponents();
    }

    /// <summary>
    /// Only the first registration captures the rigidbody and base drag. The RB of later aerofoils
    /// is not read, and Unregister does not clear the captured rigidbody.
    /// </summary>
    public void Register(CubeAerofoil aerofoil)
    {
        if (_rigidbody == null)
        {
            _rigidbody = aerofoil.RB;
            _baseAngularDrag = Mathf.Abs(_rigidbody.angularDrag);
        }

        _aerofoils.Add(aerofoil);

        aerofoil.SetFunctionalsEnabled(_functionalsEnabled);
    }

    public void Unregister(CubeAerofoil aerofoil)
    {
        _aerofoils.Remove(aerofoil);
    }

    private void TurnOnOrOffAerofoilComponents()
    {
        foreach (CubeAerofoil aerofoil in _aerofoils)
            aerofoil.SetFunctionalsEnabled(_functionalsEnabled);
    }

    void Recalculate()
    {
        if (_rigidbody == null) return;

        SetLift(0f);
        SetCarryCapacity(0f);

        _angularDragMax = 0;
        _optimumVelocity = 0;
        _invOptimumVelocity = 0;
        _numAerofoilsForMaxAngularDrag = 0;
        int wingCount = 0;
        int paddleCount = 0;

        float totalFlatDistanceToCOM = 0.0f;
        foreach (CubeAerofoil aerofoil in _aerofoils)
        {
            totalFlatDistanceToCOM += aerofoil.FlatDistanceToCOM();

            if (aerofoil.iAmAWing)
                wingCount++;
            else
                paddleCount++;

            _angularDragMax += aerofoil.angularDragMax;
            _optimumVelocity += aerofoil.optimumVelocity;
            _numAerofoilsForMaxAngularDrag += aerofoil.numAerofoilsForMaxAngularDrag;
        }

        // COMRatio is each aerofoil's share of the summed flat distance, and invCOMRatio is
        // normalised so that all of them add up to 1. For example, distances 1, 1 and 2 give
        // COMRatio 0.25, 0.25 and 0.5, and invCOMRatio 0.75, 0.75 and 0.5, which sum to 2 and
        // scale to 0.375, 0.375 and 0.25.
        var toCOMRatioMultiplier = 1.0f / totalFlatDistanceToCOM;
        float sumOfInvCOMRatios = 0.0f;
        foreach (CubeAerofoil aerofoil in _aerofoils)
        {
            aerofoil.COMRatio = aerofoil.FlatDistanceToCOM() * toCOMRatioMultiplier;
            aerofoil.invCOMRatio = 1.0f - aerofoil.COMRatio;

            sumOfInvCOMRatios += aerofoil.invCOMRatio;

            // Wings add to lift and the rest add to carry capacity. The scale comes from the total
            // count of that kind, so this loop needs the counts from the first loop.
            if (aerofoil.iAmAWing)
                SetLift(GetLift() + aerofoil.maxCarryingMass * aerofoil.verticalDiminishingReturns.GetScale(wingCount));
            else
                SetCarryCapacity(GetCarryCapacity() + aerofoil.maxCarryingMass * aerofoil.horizontalCarryingMassScale * aerofoil.horizontalDiminishingReturns.GetScale(paddleCount));
        }

        var invSumOfInvCOMRatios = 1.0f / sumOfInvCOMRatios;
        foreach (CubeAerofoil cube in _aerofoils)
            cube.invCOMRatio *= invSumOfInvCOMRatios;

        if (_aerofoils.Count > 0)
        {
            _angularDragMax /= _aerofoils.Count;
            _optimumVelocity /= _aerofoils.Count;
            _invOptimumVelocity = 1.0f / _optimumVelocity;
            _numAerofoilsForMaxAngularDrag /= _aerofoils.Count;
        }
    }

    public void PhysicsTick(float deltaTime)
    {
        CheckForRecalculate(deltaTime);

        if (_rigidbody != null)
        {
            // Example: base drag 0.05, averaged drag max 2, optimum velocity 20, and 3 aerofoils
            // averaging 6 for max drag. The penalty is 3/6 = 0.5 and the delta is (2 - 0.05) * 0.5
            // = 0.975. At speed 10 the drag is 0.05 + (1/20) * 10 * 0.975 = 0.5375, and from speed
            // 20 upward it stays at 1.025. With no aerofoils the penalty is 0 and the drag is the
            // base value.
            float thrustEfficiencyPenalty = _numAerofoilsForMaxAngularDrag > 0 ? Mathf.Clamp01(_aerofoils.Count / _numAerofoilsForMaxAngularDrag) : 0;
            float deltaAngularDrag = (Mathf.Max(_angularDragMax, _baseAngularDrag) - _baseAngularDrag) * thrustEfficiencyPenalty;
            _rigidbody.angularDrag = _baseAngularDrag + _invOptimumVelocity * Mathf.Min(_rigidbody.velocity.magnitude, _optimumVelocity) * deltaAngularDrag;
        }
    }

    void CheckForRecalculate(float deltaTime)
    {
        _recalculateTimer -= deltaTime;
        if (_recalculateTimer <= 0)
        {
            Recalculate();
            _recalculateTimer = 1f;
        }
    }
}
