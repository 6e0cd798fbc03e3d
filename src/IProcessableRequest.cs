/*
 * A service request answering with a NetworkReply, run through ProcessRequest.
 */
using Svelto.ServiceLayer;

internal interface IProcessableRequest : IServiceRequest, IAnswerOnComplete<NetworkReply>
{
    void ProcessRequest();
}
