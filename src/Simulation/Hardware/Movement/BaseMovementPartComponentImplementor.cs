/*
 * Tracks whether a movement part is active, dispatches its instance id whenever it is enabled or
 * disabled, and holds its parent Rigidbody and screen-visibility flags.
 */
namespace Simulation.Hardware.Movement
{
    using Svelto.ECS.Legacy;
    using UnityEngine;

    class BaseMovementPartComponentImplementor : MonoBehaviour
        , IStatusProvider
        , ITargetVisibility
        , IMovementPartRigidbody
        , IScreenRangeState
    {
        bool _destroyed = false;
        bool _initialised = false;
        Rigidbody _rigidbody;

        /// <summary>
        /// Made in Awake so listeners can fetch it before Start; each dispatch carries this
        /// GameObject's instance id.
        /// </summary>
        Dispatcher<IStatusProvider, int> _onPartDestroyed;

        bool _isOffScreen;
        bool _isInRange = true;

        void Awake()
        {
            _onPartDestroyed = new Dispatcher<IStatusProvider, int>(this);

        }

        /// <summary>
        /// Unity runs OnEnable before Start, so the first enable dispatches nothing; only later
        /// toggles do.
        /// </summary>
        void Start()
        {
            _initialised = true;

            if (transform.parent != null)
            {
                // Stays null if the part has no parent or the parent has no Rigidbody.
                _rigidbody = transform.parent.GetComponent<Rigidbody>();
            }
        }

        void OnEnable()
        {
            if (_initialised)
            {
                _destroyed = false;
                var id = gameObject.GetInstanceID();
                _onPartDestroyed.Dispatch(ref id);
            }
        }

        void OnDisable()
        {
            if (_initialised)
            {
                // Disabling counts as destroyed; IsDestroyed returns true until the part is
                // enabled again.
                _destroyed = true;
                var id = gameObject.GetInstanceID();
                _onPartDestroyed.Dispatch(ref id);
            }
        }

        bool IStatusProvider.IsDestroyed()
        {
            return _destroyed;
        }

        Dispatcher<IStatusProvider, int> IStatusProvider.StatusChangedDispatcher()
        {
            return _onPartDestroyed;
        }
        Rigidbody IMovementPartRigidbody.rb { get { return _rigidbody; } }
        /// <summary>
        /// Each flag has a settable and a read-only accessor over one field; in range starts true,
        /// off screen false.
        /// </summary>
        public bool isOffScreen { get { return _isOffScreen; } set { _isOffScreen = value; } }
        public bool isInRange { get { return _isInRange; } set { _isInRange = value; } }
        public bool offScreen { get { return _isOffScreen; } }
        public bool inRange { get { return _isInRange; } }
    }
}
