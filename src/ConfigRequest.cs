/*
 * Declares a Svelto service request that takes ServiceRequestData and is answered on completion
 * with a ConfigResponse. It also carries a force-refresh flag, which callers read and write
 * through a getter and setter pair.
 */
using Game;
using Services.Platform;
using Services.UserRequest;
using Simulation;
using Simulation.Hardware.Weapons;
using Simulation.Hardware.Weapons.Nano;
using Svelto.ECS.Legacy;
using Svelto.Factories;
using Svelto.ServiceLayer;
using Svelto.Tasks;
using System.Net.NetworkInformation;


using System.Security.Cryptography;
using Svelto.DataStructures;

internal interface ConfigRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IServiceRequest<ServiceRequestData>, Svelto.ServiceLayer.IAnswerOnComplete<ConfigResponse>
{
    bool GetForceRefresh();
    void SetForceRefresh(bool forceRefresh);
}
