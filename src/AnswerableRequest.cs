using System;
using Svelto.ServiceLayer;
using ExitGames.Client.Photon;

abstract class AnswerableRequest<T> : RequestBase2, IAnswerOnComplete<T>
{
    public AnswerableRequest(string serviceName, string salt, int opcode) : base(serviceName, salt, opcode) {}

    public IServiceAnswer<T> GetAnswer()
    {
        return processAnswer() as IServiceAnswer<T>;
    }

    public IServiceRequest SetAnswer(IServiceAnswer<T> answer)
    {
        setAnswer(answer);
        return this;
    }

    protected override void answerCompleted(OperationResponse response)
    {
        T result = default(T);
        try
        {
            result = onAnswerCompleted(response);
            // Inside the try, so a throwing completion handler also reaches OnFailed and
            // skips the success callback.
            onCompleteEvent();
        }
        catch(Exception e)
        {
            OnFailed(e);
            return;
        }

        // Outside the try, so a throwing success callback is not reported through OnFailed.
        if(GetAnswer() != null && GetAnswer().succeed != null)
            GetAnswer().succeed(result);
    }

    protected abstract T onAnswerCompleted(OperationResponse result);
}
