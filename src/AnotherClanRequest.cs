using Svelto.ServiceLayer;
using Svelto.Tasks;

/// <summary>
/// Fetches a clan and its members by the clan's name; runs as a task as well.
/// </summary>
internal interface AnotherClanRequest : IServiceRequest<string>, ITask, IAnswerOnComplete<ClanDataResponse>
{
}
