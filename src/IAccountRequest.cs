/// <summary>
/// Loads the player's account.
/// </summary>
internal interface IAccountRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<AccountData>
{
}
