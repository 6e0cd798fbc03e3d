/*
 * Holds the owning machine of a movement part and whether the local player or AI controls it,
 * reported through ICountedState.
 */
namespace Simulation.Hardware.Movement
{
    using UnityEngine;

    class MovementPartOwnerComponentImplementor : MonoBehaviour, ICountedState
    {
        int _machineId = 0;
        bool _ownedByMe = false;
        bool _ownedByAi = false;

        public void SetOwner(int machineID, bool ownedByMe, bool ownedByAi)
        {
            _machineId = machineID;
            _ownedByMe = ownedByMe;
            _ownedByAi = ownedByAi;
        }

        /// <summary>
        /// Returns the machine id, which is 0 until SetOwner runs.
        /// </summary>
        int ICountedState.GetCount() { return _machineId; }

        bool ICountedState.IsLocalPlayer() { return _ownedByMe; }

        bool ICountedState.IsAiControlled() { return _ownedByAi; }
    }
}
