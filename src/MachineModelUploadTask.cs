/*
 * Uploads the injected machine model to the first selected save slot as Photon operation 41, with
 * the slot name, the slot index and serialized cubes, colours and controller data. A response
 * stores a new MachineModel built from the upload in the local slot table, reads the machine id,
 * and returns it with the slot index. A failure completes the task as unsuccessful. Both outcomes
 * go through Finish, which marks the task done at full progress and passes the success flag to the
 * registered callbacks.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;
using Svelto.Tasks;

internal sealed class MachineModelUploadTask :
    PhotonRequestBase2<UploadResult>,
    IServiceRequest,
    IAbstractTask,
    ITask,
    IAnswerOnComplete<UploadResult>,
    IServiceRequest<MachineModelHolder>,
    IMachineUploadTask
{
    private MachineModelHolder machineModelHolder;
    private int slotIndex;
    private Action<bool> waitCheck;
    private bool done;
    private float progress;

    public MachineModelUploadTask()
        : base(StringTable2.Get(462408711), StringTable2.Get(462350900), 0)
    {
    }

    /// <summary>
    /// Synchronized locks the instance for each call, so adds and removes made through these two
    /// methods never interleave.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    private void AddToWaitQueue(Action<bool> toAdd)
    {
        this.waitCheck += toAdd;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    private void RemoveFromWaitQueue(Action<bool> toRemove)
    {
        this.waitCheck -= toRemove;
    }

    protected override byte GetOperationCode()
    {
        return 41;
    }

    public void Inject(MachineModelHolder holder)
    {
        this.machineModelHolder = holder;
    }

    public bool isDone
    {
        get
        {
            return this.done;
        }
    }

    private void SetDone(bool value)
    {
        this.done = value;
    }

    public float GetProgress()
    {
        return this.progress;
    }

    private void SetProgress(float value)
    {
        this.progress = value;
    }

    public IAbstractTask WithCallback(Action<bool> callback)
    {
        this.waitCheck += callback;
        return this;
    }

    protected override OperationRequest BuildOperationRequest()
    {
        // The index is stored so ParseResponse writes to the same slot even if the selection
        // changes before the answer arrives. At least one selected slot must exist.
        this.slotIndex = (int)PhotonSessionState.selectedSlots[0];
        string slotName = PhotonSessionState.slots[(uint)this.slotIndex].name.ToString();
        byte[] cubeData = this.machineModelHolder.Model.SerializeCubes();
        byte[] colourData = this.machineModelHolder.Model.SerializeColours();
        int[] controllerData = this.machineModelHolder.Controller.Serialise();

        OperationRequest request = new OperationRequest();
        request.Parameters = new Dictionary<byte, object>();
        request.Parameters[54] = slotName;
        request.Parameters[45] = this.slotIndex;
        request.Parameters[46] = cubeData;
        request.Parameters[33] = colourData;
        request.Parameters[52] = controllerData;
        request.OperationCode = this.GetOperationCode();
        return request;
    }

    protected override UploadResult ParseResponse(OperationResponse response)
    {
        PhotonSessionState.slots[(uint)this.slotIndex].machineModel = new MachineModel(this.machineModelHolder.Model);
        int machineId = Convert.ToInt32(response.Parameters[47]);
        // Finish runs before the result is returned, so callbacks hear of success before the base
        // class receives the UploadResult.
        this.Finish(true);
        return new UploadResult(machineId, (uint)this.slotIndex);
    }

    protected override void OnFailed(Exception exception)
    {
        // Callbacks are told of the failure before the base failure handling runs.
        this.Finish(false);
        base.OnFailed(exception);
    }

    private void Finish(bool success)
    {
        this.SetDone(true);
        this.SetProgress(1f);
        // waitCheck is null until a callback is added. The multicast delegate calls each added
        // callback in the order it was added.
        if (this.waitCheck != null)
        {
            this.waitCheck(success);
        }
    }
}
