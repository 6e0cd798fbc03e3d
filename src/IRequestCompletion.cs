using Game;
using Services.Platform;
using Steamworks;
using Svelto.ECS.Legacy;
using Svelto.ECS.Resources;
using Svelto.ECS.Schedulers;
using Svelto.ECS.Schedulers.Unity;
using Svelto.Factories;
using Svelto.ServiceLayer;
using Svelto.Tasks;
using Svelto.Tasks.Enumerators;

/// <summary>
/// Service request answered with a ProfileResponse; Send takes no arguments.
/// </summary>
internal interface IRequestCompletion : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<ProfileResponse>
{
    void Send();
}
