using Svelto.ServiceLayer;
using Svelto.Tasks;

/// <summary>
/// Uploads a machine to the selected garage slot, as a task others can wait on.
/// </summary>
internal interface IMachineUploadTask : IServiceRequest<MachineModelHolder>, IAnswerOnComplete<UploadResult>, IAbstractTask
{
}
