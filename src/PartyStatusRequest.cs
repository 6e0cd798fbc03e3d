/*
 * Service request answered on completion with a PartyStatus. Execute runs the request, and
 * ClearCache is a separate parameterless call.
 */
using Client.UI;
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
using Svelto.DataStructures;


using System.Security.Cryptography;
internal interface PartyStatusRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<PartyStatus>
{
    void Execute();

    void ClearCache();
}
