/*
 * A service request that answers with a ServiceAnswer and is run through ExecuteRequest.
 */
using Svelto.ServiceLayer;

internal interface IAnswerableRequest : IServiceRequest, IAnswerOnComplete<ServiceAnswer>
{
    void ExecuteRequest();
}
