/// <summary>
/// Handles a completed Photon operation response by running the subclass's response hook and
/// completion event, then invoking the stored answer's success callback. An exception instead marks
/// the data as corrupted, sets an application-quit alternative behaviour, and reports failure.
/// </summary>
internal abstract class ServiceAnswerRequest2 : RequestBase2, Svelto.ServiceLayer.IAnswerOnComplete
{
  public ServiceAnswerRequest2(string errorTitle, string errorBody, int retries) : base(errorTitle, errorBody, retries)
  {
  }

  public Svelto.ServiceLayer.IServiceAnswer GetAnswer()
  {
    // The `as` cast yields null when the processed answer is not an IServiceAnswer.
    return processAnswer() as Svelto.ServiceLayer.IServiceAnswer;
  }

  public Svelto.ServiceLayer.IServiceRequest SetAnswer(Svelto.ServiceLayer.IServiceAnswer answer)
  {
    setAnswer(answer);
    // Returns this request so calls can be chained.
    return this;
  }

  protected virtual void OnResponse(ExitGames.Client.Photon.OperationResponse response)
  {
  }

  protected override void answerCompleted(ExitGames.Client.Photon.OperationResponse response)
  {
    try
    {
      OnResponse(response);
      onCompleteEvent();
    }
    catch (System.Exception exception)
    {
      serviceBehaviour.reasonID = ErrorReason.STR_REASON_CODE_DATA_CORRUPTED;
      serviceBehaviour.SetAlternativeBehaviour(new System.Action(UnityEngine.Application.Quit), StringTableBase<StringTable>.Instance.GetString(StringTable2.aaia(462418334)));
      OnFailed(exception);
      // Returning here skips the success callback.
      return;
    }

    if (GetAnswer() != null && GetAnswer().succeed != null)
    {
      GetAnswer().succeed.Invoke();
    }
  }
}
