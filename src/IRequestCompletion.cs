/*
 * Service request answered on completion with a ProfileResponse, with a parameterless Send method.
 */
using Svelto.ECS.Legacy;
using Svelto.Factories;
using Svelto.ServiceLayer;
using Svelto.Tasks;

internal interface IRequestCompletion : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<ProfileResponse>
{
    void Send();
}
