/// <summary>
/// Finds the game object on one grid cell of one world and sends its Unity instance ID to the
/// injected dispatcher. The IoC container sets the injected properties, Inject stores the request,
/// and Execute then uses only the object factory and the dispatcher. Nothing is dispatched when the
/// cell holds no object.
/// </summary>
internal sealed class DispatchInstanceIdCommand : Svelto.Command.ICommand, Svelto.Command.Dispatcher.IInjectableCommand, Svelto.Command.IInjectableCommand<object> {
    private SpawnRequest _spawnRequest;
    private DisconnectInfo _poolService;
    private EntityValidator _sceneService;
    private IAssetLoader _assetLoader;
    private IObjectFactory _objectFactory;
    private IInstanceIdDispatcher _dispatcher;

    public DispatchInstanceIdCommand() {
    }

    [Svelto.IoC.Inject]
    public DisconnectInfo PoolService
    {
        private get
        {
            return _poolService;
        }
        set
        {
            _poolService = value;
        }
    }

    [Svelto.IoC.Inject]
    public EntityValidator SceneService
    {
        private get
        {
            return _sceneService;
        }
        set
        {
            _sceneService = value;
        }
    }

    [Svelto.IoC.Inject]
    public IAssetLoader AssetLoader
    {
        private get
        {
            return _assetLoader;
        }
        set
        {
            _assetLoader = value;
        }
    }

    [Svelto.IoC.Inject]
    public IObjectFactory ObjectFactory
    {
        private get
        {
            return _objectFactory;
        }
        set
        {
            _objectFactory = value;
        }
    }

    [Svelto.IoC.Inject]
    public IInstanceIdDispatcher Dispatcher
    {
        private get
        {
            return _dispatcher;
        }
        set
        {
            _dispatcher = value;
        }
    }

    /// <summary>
    /// Inject must run before Execute. The cast uses as, so any context that is not a SpawnRequest
    /// is stored as null. It returns this so the call can be chained.
    /// </summary>
    public Svelto.Command.ICommand Inject(object context)
    {
        _spawnRequest = context as SpawnRequest;
        return this;
    }

    public void Execute()
    {
        int worldId = _spawnRequest.worldUid;
        Byte3 position = _spawnRequest.position;
        UnityEngine.GameObject gameObject = ObjectFactory.getElementOnCellById(position, worldId);
        if (!isNullObject(gameObject))
        {
            int instanceID = gameObject.GetInstanceID();
            // The ID is a local copy, so anything the dispatcher writes through ref never reaches
            // the game object.
            Dispatcher.Dispatch(ref instanceID);
        }
    }

    private bool isNullObject(UnityEngine.GameObject go)
    {
        // The == here is UnityEngine.Object's overload, so a destroyed object also counts as null.
        return go == null;
    }
}
