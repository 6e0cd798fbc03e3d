using System.Collections.Generic;
using Svelto.ServiceLayer;

/// <summary>
/// Looks a player up by nickname and answers the friend list with them merged in.
/// </summary>
internal interface IFriendInviteRequest : IServiceRequest<string>, IAnswerOnComplete<IList<Friend>>
{
}
