/*
 * A service task answering with ClanDataResponse, with a settable force-refresh flag.
 */
using Svelto.ServiceLayer;
using Svelto.Tasks;

internal interface IRequestHandler2 : IServiceRequest, IAbstractTask, ITask, IAnswerOnComplete<ClanDataResponse>
{
    bool GetForceRefresh();

    void SetForceRefresh(bool acknowledged);
}
