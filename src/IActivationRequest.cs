/*
 * A service request typed on int that answers with an ActivationResult, plus a RunActivation call.
 */
using Svelto.ServiceLayer;

internal interface IActivationRequest : IServiceRequest, IAnswerOnComplete<ActivationResult>, IServiceRequest<int>
{
    void RunActivation();
}
