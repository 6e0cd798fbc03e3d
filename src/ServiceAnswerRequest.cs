/*
 * Answers synchronously with the session's name and avatar id. SetAnswer stores the callback and
 * returns the request for chaining; Execute calls its succeed, or throws when none was set.
 */
using System;
using Svelto.ServiceLayer;

sealed class ServiceAnswerRequest : IServiceRequest, IAnswerOnComplete<AvatarData>, IAnswerable
{
    IServiceAnswer<AvatarData> _answer;

    public ServiceAnswerRequest()
    {
    }

    public void Execute()
    {
        IServiceAnswer<AvatarData> answer = _answer;
        if (answer != null)
        {
            answer.succeed(new AvatarData(PhotonSessionState.Name, PhotonSessionState.AvatarId));
        }
        else
        {
            throw new Exception(StringTable2.Decode(462361235));
        }
    }

    public IServiceRequest SetAnswer(IServiceAnswer<AvatarData> answer)
    {
        _answer = answer;
        return this;
    }
}
