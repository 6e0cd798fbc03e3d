/*
 * Exposes the GameObject of a machine's MachineCenter as the object that audio plays from.
 */
namespace Simulation.Hardware.Movement
{
    using UnityEngine;

    class AudioGameObjectComponentImplementor : MonoBehaviour, IAudioSource
    {
        GameObject _audioObj;

        public void Initialise(GameObject machine)
        {
            // audioGO stays null until this runs; it throws if no MachineCenter exists under
            // machine.
            _audioObj = machine.GetComponentInChildren<MachineCenter>().gameObject;
        }

        public GameObject audioGO { get { return _audioObj; } }
    }
}
