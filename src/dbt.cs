/// <summary>
/// Saves the player's changes on the web services.
/// </summary>
internal interface dbt : Svelto.ServiceLayer.IServiceRequest<bef>, Svelto.ServiceLayer.IAnswerOnComplete<bef>
{
}
