/// <summary>
/// Declares the internal contracts through which game systems reach one another's state, plus a few
/// small structs that hold only fields. The interfaces follow a few patterns: getter and setter
/// pairs over plain values, add and remove listener pairs over System.Action delegates, and
/// Svelto.ECS.Legacy.Dispatcher accessors that name the owning interface as sender. Others are
/// entry points for services, commands, GUI screens and network events. No member here has a body,
/// so behavior such as when a dispatcher fires is set by the implementing classes. Several
/// interfaces repeat the same member signatures, so one public method on a class can satisfy more
/// than one of them.
/// </summary>
internal interface IPingPrefabProvider : Svelto.ES.Legacy.IComponent
{
    /// <summary>
    /// The prefab is chosen by the Simulation.PingType argument. A Unity object reference compares
    /// equal to null once destroyed, so check the result before instantiating it.
    /// </summary>
    UnityEngine.GameObject GetPingPrefabOfType(Simulation.PingType p0);
    UnityEngine.GameObject GetPingParent();
}

internal interface IServiceCallbacks
{
    int GetServiceCount();
    /// <summary>
    /// T appears only in the return type, so the compiler cannot infer it and each call must name
    /// it, as in GetService&lt;SomeType&gt;(0).
    /// </summary>
    T GetService<T>(int p0);
    void RegisterServiceCallbacks(System.Action p0, System.Action<Svelto.ServiceLayer.ServiceBehaviour> p1);
    /// <summary>
    /// Returns a non-generic IEnumerator, the shape Unity's StartCoroutine accepts, so callers step
    /// through it or yield on it rather than read a value from it.
    /// </summary>
    System.Collections.IEnumerator WaitForServices();
}

internal interface IEntityProvider
{
    AddSpawnRecordCommand GetEntityData();
}

internal interface IShieldOwner
{
    Simulation.ShieldEntity GetShieldEntity();
    bool IsShieldActive();
    void SetShieldActive(bool p0);
}

internal interface ISpawnFactory
{
    /// <summary>
    /// ICubeWorld also declares CreateCubeObject with different parameters, so a class implementing
    /// both interfaces ends up with two overloads, resolved by argument types.
    /// </summary>
    UnityEngine.GameObject CreateCubeObject(CubeTypeID p0, UnityEngine.Vector3 p1, UnityEngine.Quaternion p2, Simulation.Hardware.Weapons.TargetType p3);
}

/// <summary>
/// An interface may inherit only interfaces, so IAnchorableUIElement is itself an interface, and an
/// implementer must supply its members as well as these four.
/// </summary>
internal interface IAnchorableScreen : IAnchorableUIElement
{
    void Setup();
    void ApplyAnchorData(AnchorData p0);
    void Show();
    void Hide();
}

internal interface IAudioSource
{
    UnityEngine.GameObject audioGO { get; }
}

internal interface IPositionTracker
{
    UnityEngine.Vector3 previousPos { get; set; }
}

internal interface IStatusProvider
{
    /// <summary>
    /// Same signature as IDamageable.IsDestroyed, so a class implementing both interfaces can
    /// satisfy them with one public method unless it implements either one explicitly.
    /// </summary>
    bool IsDestroyed();
    /// <summary>
    /// The dispatcher is typed with IStatusProvider as sender and int as payload, so listeners
    /// receive the provider through this interface rather than as a concrete class.
    /// </summary>
    Svelto.ECS.Legacy.Dispatcher<IStatusProvider, int> StatusChangedDispatcher();
}

internal interface ITurnState
{
    bool turning { get; set; }
    bool previousTurningState { get; set; }
}

internal interface IDamageable
{
    bool IsDestroyed();
    void SetDestroyed(bool p0);
    float GetHealth();
    void SetHealth(float p0);
    /// <summary>
    /// HealthChangedDispatcher and DestroyedDispatcher return separate dispatchers of one type, so
    /// a listener subscribes to each one it needs. Nothing in this interface ties SetHealth or
    /// SetDestroyed to firing either of them.
    /// </summary>
    Svelto.ECS.Legacy.Dispatcher<IDamageable, int> HealthChangedDispatcher();
    Svelto.ECS.Legacy.Dispatcher<IDamageable, int> DestroyedDispatcher();
}

internal interface IPausableTaskHolder
{
    /// <summary>
    /// The getter and setter deal in different Svelto.Tasks types, ITaskRoutine out and
    /// PausableTask in, so they are not a round trip of one value.
    /// </summary>
    Svelto.Tasks.ITaskRoutine GetTaskRoutine();
    void SetPausableTask(Svelto.Tasks.PausableTask p0);
}

internal interface ISpeedSettings
{
    float GetMaxSpeed();
    void SetMaxSpeed(float p0);
    float GetAcceleration();
    void SetAcceleration(float p0);
}

internal interface ITrailRendererHolder
{
    UnityEngine.GameObject GetTrailObject();
    UnityEngine.GameObject GetTrailParentObject();
    UnityEngine.TrailRenderer GetTrailRenderer();
    UnityEngine.Transform GetTrailTransform();
    UnityEngine.Material GetTrailMaterial();
    float GetTrailStartWidth();
    float GetTrailEndWidth();
    float GetTrailTime();
    UnityEngine.Vector3 GetTrailOffset();
    float GetTrailMinVertexDistance();
    /// <summary>
    /// Of the trail values, only intensity and emitting can be set here, plus frameCount below.
    /// Widths, times, offset, fade, length, alpha and scale are read-only through this interface.
    /// </summary>
    float GetTrailIntensity();
    void SetTrailIntensity(float p0);
    bool IsTrailEmitting();
    void SetTrailEmitting(bool p0);
    float GetTrailFadeSpeed();
    float GetTrailFadeDelay();
    float GetTrailLength();
    float GetTrailAlpha();
    float GetTrailScale();
    int frameCount { get; set; }
}

internal interface IMaxTurnRateReadable
{
    /// <summary>
    /// IMaxTurnRateSettable declares the same property with a setter, so one public read-write
    /// property on a class satisfies both interfaces.
    /// </summary>
    float maxTurnRateMoving { get; }
}

internal interface ICubeWorld
{
    void AddCubeAddedListener(System.Action<ChunkDamageInfo> p0);
    void RemoveCubeAddedListener(System.Action<ChunkDamageInfo> p0);
    void AddCubeRemovedListener(System.Action<ChunkDamageInfo> p0);
    void RemoveCubeRemovedListener(System.Action<ChunkDamageInfo> p0);
    void AddWorldChangedListener(System.Action p0);
    void RemoveWorldChangedListener(System.Action p0);
    /// <summary>
    /// UnityEngine.RaycastHit is a struct, so the hit is passed by value and the callee works on a
    /// copy.
    /// </summary>
    bool IsHitCubeOfType(UnityEngine.RaycastHit p0, CubeTypeID p1);
    /// <summary>
    /// Overloads are picked by argument types. A lone Vector3 with a CubeTypeID selects the
    /// two-argument form below, while two leading Int3 values select this one.
    /// </summary>
    bool CanPlaceCube(Int3 p0, Int3 p1, UnityEngine.Vector3 p2, CubeTypeID p3);
    bool CanPlaceCube(UnityEngine.Vector3 p0, CubeTypeID p1);
    bool CastCube(Int3 p0, ICubeCaster p1);
    UnityEngine.GameObject CreateCubeObject(Int3 p0, Int3 p1, UnityEngine.Vector3 p2, CubeTypeID p3, int p4, ICubeCaster p5, UnityEngine.Quaternion p6);
    UnityEngine.GameObject CreateCasterObject(Int3 p0, Int3 p1, UnityEngine.Vector3 p2, ICubeCaster p3, UnityEngine.Quaternion p4);
    void ApplyChunkDamage(ChunkDamageInfo p0);
    void ClearWorld();
    void RebuildWorld();
    void SetMachineModel(MachineModel p0);
    void RemoveCubeById(int p0);
}

internal interface IFloatValueHolder
{
    float GetValue();
    void SetValue(float p0);
}

internal interface IFloatSettable
{
    float GetScale();
    void SetScale(float p0);
}

internal interface ICountedState
{
    int GetCount();
    bool IsLocalPlayer();
    bool IsAiControlled();
}

internal interface IFloatListProvider
{
    /// <summary>
    /// List&lt;float&gt; is a reference type, so if the implementer returns its own list, changes a
    /// caller makes to it are seen by the implementer.
    /// </summary>
    System.Collections.Generic.List<float> GetFloatList();
    bool HasValues();
}

internal interface ICubeTypeSelector
{
    /// <summary>
    /// CubeTypeID, CubeFaceChoice, byte and int each have an add and remove listener pair here and
    /// a Set and Get pair below. The interface does not say whether a Set call notifies the
    /// matching listeners.
    /// </summary>
    void AddCubeTypeListener(System.Action<CubeTypeID> p0);
    void RemoveCubeTypeListener(System.Action<CubeTypeID> p0);
    void AddCubeFaceListener(System.Action<CubeFaceChoice> p0);
    void RemoveCubeFaceListener(System.Action<CubeFaceChoice> p0);
    void AddByteListener(System.Action<byte> p0);
    void RemoveByteListener(System.Action<byte> p0);
    void AddIntListener(System.Action<int> p0);
    void RemoveIntListener(System.Action<int> p0);
    void SetCubeType(CubeTypeID p0);
    CubeTypeID GetCubeType();
    void SetIntValue(int p0);
    int GetIntValue();
    void SetByteValue(byte p0);
    byte GetByteValue();
    void SetCubeFace(CubeFaceChoice p0);
    CubeFaceChoice GetCubeFace();
}

internal interface ITransformHolder
{
    UnityEngine.Transform GetTransformA();
    UnityEngine.Transform GetTransformB();
    UnityEngine.Transform GetTransformC();
}

/// <summary>
/// A default PingData has PlayerId 0, Amount 0 and a StatId of InGameStatId cast from 0. A zeroed
/// value therefore cannot be told apart from a record for player 0 with amount 0.
/// </summary>
internal struct PingData
{
    public int PlayerId;
    public InGameStatId StatId;
    public int Amount;
}

internal interface IMaterialPair
{
    UnityEngine.Material GetPrimaryMaterial();
    UnityEngine.Material GetSecondaryMaterial();
}

internal interface ISpawnPointProvider
{
    /// <summary>
    /// The array and the count come from separate calls, and nothing here ties the count to the
    /// array's Length. A loop should bound itself by one of them consistently.
    /// </summary>
    SpawningPoint[] GetSpawningPoints();
    int GetSpawningPointCount();
}

internal interface ICubeInputProvider
{
    CubeInput GetCubeInput();
}

internal interface IHitCostReadable
{
    float hitCost { get; }
}

internal interface IMachineSideHolder
{
    MachineSide machineSide { get; set; }
}

internal interface ITutorialScreenController
{
    void Preload();
    void SetTutorialScreen(TutorialScreenBase p0);
    void ShowTutorial();
    void HideTutorial();
    bool IsTutorialActive();
    /// <summary>
    /// CanGoNext and CanGoPrevious are queries separate from GoNext and GoPrevious. What a Go call
    /// does when its matching Can query is false is left to the implementer.
    /// </summary>
    void GoNext();
    void GoPrevious();
    bool CanGoNext();
    bool CanGoPrevious();
    bool IsTutorialCompleted();
}

internal interface IEffectObjectsHolder
{
    UnityEngine.GameObject GetEffectObject();
    UnityEngine.GameObject GetEffectParent();
}

internal interface IStrafeSettings
{
    float strafeAcceleration { get; }
    float strafeMaxSpeed { get; }
}

internal interface IMaxTurnRateSettable
{
    float maxTurnRateMoving { get; set; }
}

internal interface IFrictionSettings
{
    float angleWithMaxFriction { get; }
    float angleWithMinFriction { get; }
    float minFrictionScalar { get; }
}

internal interface IEnabledDispatchable
{
    bool IsEnabled();
    void SetEnabled(bool p0);
    /// <summary>
    /// Enabling and disabling report through two separate dispatchers, both typed with this
    /// interface as sender and int as payload.
    /// </summary>
    Svelto.ECS.Legacy.Dispatcher<IEnabledDispatchable, int> EnabledChangedDispatcher();
    Svelto.ECS.Legacy.Dispatcher<IEnabledDispatchable, int> DisabledChangedDispatcher();
}

internal interface IUintListeners
{
    void AddUintPairListener(System.Action<uint, uint> p0);
    void AddUintListener(System.Action<uint> p0);
    void RemoveUintPairListener(System.Action<uint, uint> p0);
    void RemoveUintListener(System.Action<uint> p0);
}

internal interface IMovementState
{
    bool IsGrounded();
    void SetGrounded(bool p0);
    bool IsJumping();
    void SetJumping(bool p0);
    bool IsFalling();
    void SetFalling(bool p0);
    float GetSpeed();
    /// <summary>
    /// GetSpeed and SetSpeed match IMotionState's signatures, so a class implementing both
    /// interfaces can back them with one pair of public methods.
    /// </summary>
    void SetSpeed(float p0);
    UnityEngine.Vector3 GetPosition();
    void SetPosition(UnityEngine.Vector3 p0);
}

internal interface IWheelState
{
    int GetWheelIndex();
    void SetWheelIndex(int p0);
    float GetWheelSpin();
    void SetWheelSpin(float p0);
    float GetWheelSteer();
    void SetWheelSteer(float p0);
    float GetWheelBrake();
    void SetWheelBrake(float p0);
}

internal interface IWheelScrollScaleReadable
{
    float wheelScrollScale { get; }
}

internal interface IGenericGetter<T> : IAsyncResultHolder, IExecutable
{
    /// <summary>
    /// The new modifier hides IAsyncResultHolder.GetResult, which returns object. A call through an
    /// IGenericGetter&lt;T&gt; reference gets T, and a call through IAsyncResultHolder gets object.
    /// Unless T is object, at least one must be implemented explicitly, since C# methods cannot
    /// differ by return type alone.
    /// </summary>
    new T GetResult();
}

/// <summary>
/// Besides IComponent, it inherits ICharacterInputListener and ICharacterInputHandler, so an
/// implementer also carries their members.
/// </summary>
internal interface IEnvironmentRelay : Svelto.ES.Legacy.IComponent, ICharacterInputListener, ICharacterInputHandler
{
    void AddEnvironmentListener(System.Action<CharacterInputData> p0);
    void RemoveEnvironmentListener(System.Action<CharacterInputData> p0);
}

internal interface IIntPairHolder
{
    /// <summary>
    /// These names differ from IIntPairReadable's and IIntPairSettable's GetFirstValue and
    /// SetFirstValue, so methods written for this interface do not satisfy those.
    /// </summary>
    int GetFirstInt();
    void SetFirstInt(int p0);
    int GetSecondInt();
    void SetSecondInt(int p0);
}

/// <summary>
/// Both strings are null in a default LocalizedText, so check Text for null before reading it.
/// </summary>
internal struct LocalizedText
{
    public string Key;
    public string Text;
}

internal interface ITurnSettings
{
    float turnAcceleration { get; }
    float turnMaxRate { get; }
    float turnTangentalAcceleration { get; }
    float turnTangentalMaxSpeed { get; }
}

internal interface ICarryMassReadable
{
    float maxCarryMass { get; }
}

internal interface IGuiStateProvider : Svelto.ES.Legacy.IComponent
{
    GuiScreens GetGuiScreen();
    TopBarStyle GetTopBarStyle();
    ShortCutMode GetShortCutMode();
    bool IsGuiVisible();
    bool IsTopBarVisible();
    bool IsShortCutsVisible();
    HudStyle GetHudStyle();
    /// <summary>
    /// Show returns a PlayerSession instead of void, and TryClose reports with a bool.
    /// SetGuiBlocked is the only Set method among these members.
    /// </summary>
    PlayerSession Show();
    bool TryClose();
    void SetGuiBlocked(bool p0);
    bool IsActive();
}

internal interface IIntPairReadable
{
    int GetFirstValue();
    int GetSecondValue();
}

internal interface IAudioLevelReadable
{
    int audioLevel { get; }
}

internal interface IVector3Pair
{
    UnityEngine.Vector3 GetVectorA();
    UnityEngine.Vector3 GetVectorB();
}

internal interface ICommandSender
{
    void SendCommand(CommandData p0);
}

internal interface IIntPairSettable
{
    void SetFirstValue(int p0);
    void SetSecondValue(int p0);
}

internal interface IFunctionalsToggle
{
    void SetFunctionalsEnabled(bool p0);
}

internal interface IShieldState
{
    /// <summary>
    /// isEnemy is read-only here, while the shield's state changes through EnableShield.
    /// </summary>
    bool isEnemy { get; }
    void EnableShield(bool p0);
}

/// <summary>
/// Both fields are enums, so a default PlayerSlotPair holds each enum cast from 0.
/// </summary>
internal struct PlayerSlotPair
{
    public EServiceOpResponseCodes ResultCode;
    public ReadyStates.ReadyState OnlineStatus;
}

internal interface IPlayerLookup
{
    /// <summary>
    /// The returned holder's GetResult yields object, so a caller can poll IsCompleted and then
    /// cast the result. Cancel is available on the same holder.
    /// </summary>
    IAsyncResultHolder GetPlayerTask();
}

internal interface IFloatHolder
{
    /// <summary>
    /// IFloatAccessor, IFloatPairAccessor, IFloatArrayHolder and IDispatchedFloatHolder declare
    /// this same pair, and IFloatReadable declares the getter. One pair of public methods on a
    /// class can serve all of them.
    /// </summary>
    float GetFloatValue();
    void SetFloatValue(float p0);
}

/// <summary>
/// The three numbers are uints. Their default of zero is indistinguishable from a real zero.
/// </summary>
internal struct ConnectionFlags
{
    /// <summary>
    /// HasLevelUp defaults to false, so a default ConnectionFlags reads as no level up.
    /// </summary>
    public bool HasLevelUp;
    public uint Level;
    public uint UnlockedCpu;
    public uint PreviousLevel;
}

internal interface IFloatReadable
{
    float GetFloatValue();
}

internal interface ILocalTiltState
{
    UnityEngine.Vector3 localMovementTilt { get; set; }
    UnityEngine.Vector3 targetLocalTilt { get; set; }
    UnityEngine.Vector3 localBalanceTilt { get; set; }
}

internal interface IBoolHolder
{
    bool GetBoolValue();
    void SetBoolValue(bool p0);
}

internal interface IActionListeners
{
    void AddActionListener(System.Action p0);
    void RemoveActionListener(System.Action p0);
    void AddTypedListener(System.Action<acz> p0);
}

internal interface IFloatListeners
{
    /// <summary>
    /// The uint parameter rejects a negative constant at compile time. An int variable needs an
    /// explicit cast, which in the default unchecked context wraps negatives, so (uint)(-1) becomes
    /// 4294967295.
    /// </summary>
    void SetFloatPriority(uint p0);
    void AddFloatListener(System.Action<float> p0);
    void RemoveFloatListener(System.Action<float> p0);
    void AddFloatChangedListener(System.Action<float> p0);
    void RemoveFloatChangedListener(System.Action<float> p0);
}

internal interface IPrefabPairProvider
{
    UnityEngine.GameObject GetPrimaryPrefab();
    UnityEngine.GameObject GetSecondaryPrefab();
    string GetPrimaryName();
    string GetSecondaryName();
}

internal interface IFloatAccessor
{
    float GetFloatValue();
    void SetFloatValue(float p0);
}

internal interface ITeleportEffects
{
    /// <summary>
    /// Ally and enemy each have the same four effects: start, trail, glowing center and end. Code
    /// picking by side reads one of two parallel sets.
    /// </summary>
    UnityEngine.GameObject teleportStartEffectAlly { get; }
    UnityEngine.GameObject teleportTrailEffectAlly { get; }
    UnityEngine.GameObject teleportGlowingCenterEffectAlly { get; }
    UnityEngine.GameObject teleportEndEffectAlly { get; }
    UnityEngine.GameObject teleportStartEffectEnemy { get; }
    UnityEngine.GameObject teleportTrailEffectEnemy { get; }
    UnityEngine.GameObject teleportGlowingCenterEffectEnemy { get; }
    UnityEngine.GameObject teleportEndEffectEnemy { get; }
}

internal interface ICommandDispatcher
{
    /// <summary>
    /// T is inferred from p0 in DispatchCommand, QueueCommand and DispatchEvent, so calls need no
    /// explicit type argument.
    /// </summary>
    void DispatchCommand<T>(T p0, Svelto.Command.ICommand p1);
    void QueueCommand<T>(T p0, Svelto.Command.ICommand p1);
    void DispatchEvent<T>(T p0);
    /// <summary>
    /// Extra arguments travel as object[], so value types among them are boxed and must be cast
    /// back by whoever reads them.
    /// </summary>
    void DispatchEventWithArgs<T>(T p0, object[] p1);
}

internal interface IAsyncResultHolder
{
    bool IsCompleted();
    object GetResult();
    void Cancel();
}

internal interface IVector3Holder
{
    UnityEngine.Vector3 GetVector();
    void SetVector(UnityEngine.Vector3 p0);
}

internal interface IFloatProvider
{
    float GetFloat();
}

internal interface IMultiValueHolder
{
    /// <summary>
    /// GetFirstFloat through SetSecondFloat match IPairedFloatHolder's signatures, so one set of
    /// public methods can serve both interfaces.
    /// </summary>
    int GetIntValue();
    void SetIntValue(int p0);
    float GetFirstFloat();
    void SetFirstFloat(float p0);
    float GetSecondFloat();
    void SetSecondFloat(float p0);
    float GetThirdFloat();
    void SetThirdFloat(float p0);
    float GetFourthFloat();
    void SetFourthFloat(float p0);
    float GetFifthFloat();
    void SetFifthFloat(float p0);
}

internal interface ILiftState
{
    /// <summary>
    /// lifting and lowering are separate flags, and nothing in the interface keeps both from being
    /// true at once.
    /// </summary>
    bool lifting { get; set; }
    bool lowering { get; set; }
}

internal interface IAnimationEvents : Svelto.ES.Legacy.IComponent
{
    void AddStartListener(System.Action p0);
    void RemoveStartListener(System.Action p0);
    void AddEndListener(System.Action p0);
    void RemoveEndListener(System.Action p0);
    void PlayAnimation();
    void StopAnimation();
    void SetLooping(bool p0);
}

internal interface IFloatStateHolder
{
    float GetFloatState();
    void SetFloatState(float p0);
}

internal interface IToggleable : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    void SetToggled(bool p0);
}

internal interface IMaxVelocityReadable
{
    float maxVelocity { get; }
}

internal interface IConeHitSettings
{
    float coneAngle { get; }
    int additionalHits { get; }
}

internal interface IPairedFloatHolder
{
    float GetFirstFloat();
    void SetFirstFloat(float p0);
    float GetSecondFloat();
    void SetSecondFloat(float p0);
}

internal interface IFloatPropertyHolder
{
    float GetFloatProperty();
    void SetFloatProperty(float p0);
}

/// <summary>
/// Both fields are Unity object references and are null by default. Unity's overloaded equality
/// also reports destroyed objects as null.
/// </summary>
internal struct TransformMaterialPair
{
    public UnityEngine.Transform Transform;
    public UnityEngine.Material Material;
}

/// <summary>
/// Declaring Dispose does not make this an IDisposable. A using statement does not accept it unless
/// the implementing class also implements System.IDisposable.
/// </summary>
internal interface IDisposableComponent : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    void Dispose();
}

internal interface IDispatchedFloatHolder
{
    /// <summary>
    /// One dispatcher serves all three values here, unlike IDamageable, which exposes one
    /// dispatcher per kind of change.
    /// </summary>
    Svelto.ECS.Legacy.Dispatcher<IDispatchedFloatHolder, int> ValueChangedDispatcher();
    float GetFloatValue();
    void SetFloatValue(float p0);
    int GetIntValue();
    void SetIntValue(int p0);
    float GetSecondFloatValue();
    void SetSecondFloatValue(float p0);
}

internal interface IGuiFactory
{
    /// <summary>
    /// CreateNamedGuiComponent takes a string as RegisterComponentType does, while
    /// CreateGuiComponent selects by the GUIComponentType enum. Both creation methods also take
    /// IServiceCallbacks and a GameObject.
    /// </summary>
    void RegisterComponentType(string p0, System.Type p1, System.Type p2);
    GuiComponent CreateGuiComponent(Robocraft.GUI.GUIComponentType p0, IServiceCallbacks p1, UnityEngine.GameObject p2);
    GuiComponent CreateNamedGuiComponent(string p0, IServiceCallbacks p1, UnityEngine.GameObject p2);
}

/// <summary>
/// InputBlockerService must be an interface, since an interface can inherit only interfaces, so
/// implementers also take on its members.
/// </summary>
internal interface IGuiScreenManager : InputBlockerService
{
    void AddScreenChangedListener(System.Action<GuiScreens> p0);
    void RemoveScreenChangedListener(System.Action<GuiScreens> p0);
    string GetCurrentScreenName();
    void ShowCurrentScreen();
    bool IsScreenVisible();
    bool IsScreenActive();
    bool IsScreenOfType(GuiScreens p0);
    void HideCurrentScreen();
    bool HasBattleStarted();
    void UpdateHideGUI(bool p0);
}

internal interface IPrefabNameProvider
{
    /// <summary>
    /// IPrefabNameHolder declares the same three members, yet the two are distinct types. An object
    /// implementing one cannot be passed where the other is expected unless its class implements
    /// both.
    /// </summary>
    UnityEngine.GameObject GetPrimaryPrefab();
    UnityEngine.GameObject GetSecondaryPrefab();
    string GetPrefabName();
}

internal interface IDataProvider
{
    DataSubscriptions GetData();
}

internal interface IFloatPairAccessor
{
    void SetFloatValue(float p0);
    float GetFloatValue();
}

internal interface IGameObjectReceiver
{
    void SetGameObject(UnityEngine.GameObject p0);
}

/// <summary>
/// Closes IAnswerOnComplete over PlayerStatsResponse and IServiceRequest over uint?. An implementer
/// supplies members for both generic forms alongside the non-generic IServiceRequest and the Svelto
/// task interfaces.
/// </summary>
internal interface IChapterRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.Tasks.IAbstractTask, Svelto.Tasks.ITask, Svelto.ServiceLayer.IAnswerOnComplete<PlayerStatsResponse>, Svelto.ServiceLayer.IServiceRequest<System.Nullable<uint>>
{
    void Execute();
}

internal interface IWeaponEnabledState
{
    bool IsWeaponEnabled();
    /// <summary>
    /// The bool getter and the DispatcherOnChange&lt;bool&gt; property are separate members, and
    /// nothing here makes them report the same value.
    /// </summary>
    Svelto.ECS.DispatcherOnChange<bool> weaponEnabled { get; }
}

/// <summary>
/// Although its name starts with I, this is a struct. Assignment copies IsValid and errorMessage,
/// but the ignoreList reference is shared, so adding to one copy's set shows in the other.
/// </summary>
internal struct ISessionInfo
{
    public bool IsValid;
    public string errorMessage;
    /// <summary>
    /// ignoreList is null in a default-constructed value. Check IsValid or null before reading it.
    /// </summary>
    public System.Collections.Generic.HashSet<string> ignoreList;
}

internal interface IStatFloats
{
    float GetFirstStat();
    float GetSecondStat();
    float GetThirdStat();
    float GetFourthStat();
    float GetFifthStat();
}

internal interface IVector3PairReadable
{
    UnityEngine.Vector3 GetPositionA();
    UnityEngine.Vector3 GetPositionB();
}

internal interface IAnswerRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<AnswerData>
{
    void Execute();
}

internal interface ICubeFaceProvider
{
    CubeFace GetFaceA();
    CubeFace GetFaceB();
    CubeFace GetFaceC();
}

internal interface IInputWrapperHolder
{
    MachineInputWrapperBase inputWrapper { get; }
}

internal interface IExecutable
{
    /// <summary>
    /// IGenericGetter inherits this, so each getter also exposes a parameterless Execute.
    /// </summary>
    void Execute();
}

internal interface IBytesReceiver
{
    /// <summary>
    /// Arrays are reference types, so if the implementer keeps this array, later writes the caller
    /// makes to it are visible to the implementer.
    /// </summary>
    void ReceiveBytes(byte[] p0);
}

internal interface IPrefabNameHolder
{
    UnityEngine.GameObject GetPrimaryPrefab();
    UnityEngine.GameObject GetSecondaryPrefab();
    string GetPrefabName();
}

/// <summary>
/// Like IDisposableComponent, this is not an IDisposable, so a using statement needs the class to
/// implement System.IDisposable as well.
/// </summary>
internal interface IDisposableBehaviour : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    void Dispose();
}

internal interface IWorldSwitchController
{
    /// <summary>
    /// Current, previous and target modes are read separately, and IsSwitching and IsSwitchComplete
    /// are separate queries. The interface does not state how they relate during a switch.
    /// </summary>
    void AddModeListener(System.Action<WorldSwitchMode> p0);
    void RemoveModeListener(System.Action<WorldSwitchMode> p0);
    Svelto.Tasks.ParallelTaskCollection GetParallelTasks();
    WorldSwitchMode GetCurrentMode();
    WorldSwitchMode GetPreviousMode();
    WorldSwitchMode GetTargetMode();
    bool IsSwitching();
    bool IsSwitchComplete();
}

internal interface IRemotePlayerFlag
{
    /// <summary>
    /// The property is set-only, so code holding only this interface can assign the flag but cannot
    /// read it back.
    /// </summary>
    bool isRemotePlayer { set; }
}

internal interface IFloatArrayHolder
{
    float GetFloatValue();
    void SetFloatValue(float p0);
    float[] GetFloatArray();
    void SetFloatArray(float[] p0);
    /// <summary>
    /// Unlike the other dispatchers in this file, this one carries an ItemDescriptor payload
    /// instead of an int.
    /// </summary>
    Svelto.ECS.Legacy.Dispatcher<IFloatArrayHolder, ItemDescriptor> ItemChangedDispatcher();
}

internal interface ITimerLabelView : Svelto.ES.Legacy.IComponent
{
    void SetTimerLabel(int p0, bool p1);
    void PlayFirstAutoRegenAnimation();
    void PlaySecondAutoRegenAnimation();
    void StopSecondAutoRegenAnimation();
}

internal interface ITopBarController
{
    void AddShowListener(System.Action p0);
    void RemoveShowListener(System.Action p0);
    void AddHideListener(System.Action p0);
    void RemoveHideListener(System.Action p0);
    void SetTopBar(Mothership.TopBar p0);
    void SetBuildMode(Mothership.TopBarBuildMode p0);
    void SetStyle(TopBarStyle p0);
    void Refresh();
}

internal interface IBoolReadable
{
    bool GetBoolValue();
}

internal interface IMotionState
{
    bool IsMoving();
    void SetMoving(bool p0);
    UnityEngine.Vector3 GetVelocity();
    void SetVelocity(UnityEngine.Vector3 p0);
    float GetMass();
    void SetMass(float p0);
    float GetDrag();
    void SetDrag(float p0);
    float GetAngularDrag();
    void SetAngularDrag(float p0);
    float GetSpeed();
    void SetSpeed(float p0);
    float GetTurnRate();
    void SetTurnRate(float p0);
    UnityEngine.Quaternion GetRotation();
    void SetRotation(UnityEngine.Quaternion p0);
    UnityEngine.Quaternion GetTargetRotation();
    void SetTargetRotation(UnityEngine.Quaternion p0);
    bool IsAccelerating();
    void SetAccelerating(bool p0);
    /// <summary>
    /// Accelerating, braking and reversing are independent flags with their own setters, and
    /// nothing here keeps them mutually exclusive.
    /// </summary>
    bool IsBraking();
    void SetBraking(bool p0);
    bool IsReversing();
    void SetReversing(bool p0);
    UnityEngine.Vector3 GetForce();
    void SetForce(UnityEngine.Vector3 p0);
    UnityEngine.Vector3 GetTorque();
    void SetTorque(UnityEngine.Vector3 p0);
}

internal interface IGroundedState
{
    bool grounded { get; set; }
    bool prevDescending { get; set; }
    UnityEngine.Vector3 prevPosition { get; set; }
}

internal interface ILevelingSettings
{
    float levelAcceleration { get; }
    float levelMaxRate { get; }
}

/// <summary>
/// A default ChunkInfo has Id 0, Size 0 and IsLoaded false.
/// </summary>
internal struct ChunkInfo
{
    public int Id;
    public Byte3 Position;
    public int Size;
    public bool IsLoaded;
}

internal interface IDesiredTorqueHolder
{
    UnityEngine.Vector3 desiredTorque { get; set; }
}

internal interface ICustomAngleHolder
{
    bool customAngleUsed { get; set; }
    float angleToStraight { get; set; }
}

internal interface IDampingSettings
{
    float stoppingDampingScale { get; }
    float slowingDampingScale { get; }
}

internal interface INetworkSession
{
    void AddClosedListener(System.Action p0);
    void RemoveClosedListener(System.Action p0);
    /// <summary>
    /// The handle comes back as a raw IntPtr, which the garbage collector does not track, so its
    /// lifetime rests with whatever issued it.
    /// </summary>
    System.IntPtr GetSessionHandle();
    /// <summary>
    /// The length and sizes are uint, so subtracting a larger value from a smaller one wraps to a
    /// large number instead of going negative.
    /// </summary>
    uint GetMaxPlayerNameLength();
    uint GetNameDataSize();
    uint GetRobotNameDataSize();
    uint GetTimeNameDataSize();
    uint GetTimeDataSize();
    string[] GetPlayerNames();
    void AddPlayerDataListener(System.Action<Svelto.DataStructures.ReadOnlyDictionary<string, PlayerDataDependency>> p0);
}

internal interface INetworkEventDispatcher
{
    void DispatchNetworkCommand(Network.Events.NetworkEvent p0, Svelto.Command.ICommand p1);
    /// <summary>
    /// T appears only in the constraint, not in the arguments, so each call must name a
    /// BinarySerializable type explicitly. The non-generic overload above takes the same arguments.
    /// </summary>
    void DispatchNetworkCommand<T>(Network.Events.NetworkEvent p0, Svelto.Command.ICommand p1) where T : BinarySerializable;
    void DispatchNetworkEventToId(Network.Events.NetworkEvent p0, int p1, BinarySerializable p2);
    /// <summary>
    /// The ToIds and ToPeers forms take an int[] of targets, where the singular forms take one int.
    /// </summary>
    void DispatchNetworkEventToIds(Network.Events.NetworkEvent p0, int[] p1, BinarySerializable p2);
    void DispatchNetworkEvent(Network.Events.NetworkEvent p0, BinarySerializable p1);
    void DispatchNetworkEventFromId(Network.Events.NetworkEvent p0, int p1, BinarySerializable p2);
    void DispatchNetworkEventToPeer(Network.Events.NetworkEvent p0, int p1, BinarySerializable p2);
    void DispatchNetworkEventToPeers(Network.Events.NetworkEvent p0, int[] p1, BinarySerializable p2);
    void DispatchNetworkEventBroadcast(Network.Events.NetworkEvent p0, BinarySerializable p1);
    void DispatchNetworkEventRelay(Network.Events.NetworkEvent p0, int p1, BinarySerializable p2);
    /// <summary>
    /// Here T is inferred from p1, and the payload travels as a raw byte[] rather than a
    /// BinarySerializable.
    /// </summary>
    void DispatchNetworkEventRaw<T>(Network.Events.NetworkEvent p0, T p1, byte[] p2);
}

internal interface IUserInputMask
{
    /// <summary>
    /// Input is checked, allowed and blocked per UserInputCategory together with an int, while
    /// SetInputMaskEnabled is separate from these per-category calls.
    /// </summary>
    bool IsInputAllowed(InputMask.UserInputCategory p0, int p1);
    void AllowInput(InputMask.UserInputCategory p0, int p1);
    void BlockInput(InputMask.UserInputCategory p0, int p1);
    void SetInputMaskEnabled(bool p0);
}

/// <summary>
/// Same shape as IDisposableComponent: its Dispose does not make it usable in a using statement on
/// its own.
/// </summary>
internal interface IDisposableLogic : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    void Dispose();
}

internal interface IResettableComponent : Svelto.ES.Legacy.IComponent, ICharacterInputHandler
{
    /// <summary>
    /// Reset shares the shape of the three Dispose interfaces: IComponent and
    /// ICharacterInputHandler plus one parameterless method.
    /// </summary>
    void Reset();
}

internal interface IMarkerObjectsHolder
{
    UnityEngine.GameObject GetMarkerObject();
    UnityEngine.GameObject GetMarkerParent();
}
