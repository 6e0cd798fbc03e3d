using Svelto.ServiceLayer;
using Svelto.Tasks;
using System.Collections.Generic;

/// <summary>
/// Both a service request and a task, answered with a List of ClanMember.
/// </summary>
internal interface IFetchClanTask : Svelto.ServiceLayer.IServiceRequest, Svelto.Tasks.IAbstractTask, Svelto.Tasks.ITask, Svelto.ServiceLayer.IAnswerOnComplete<List<ClanMember>>
{
    void Execute();
}
