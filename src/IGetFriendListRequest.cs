using System.Collections.Generic;
using Svelto.ServiceLayer;

/// <summary>
/// Fetches the whole friend list.
/// </summary>
internal interface IGetFriendListRequest : IServiceRequest, IAnswerOnComplete<IList<Friend>>
{
}
