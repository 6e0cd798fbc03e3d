internal abstract class ServiceAnswerRequest2 : RequestBase2, Svelto.ServiceLayer.IAnswerOnComplete
{
  public ServiceAnswerRequest2(string name, string text, int value) : base(name, text, value)
  {
  }

  public Svelto.ServiceLayer.IServiceAnswer iuw()
  {
    return rxq() as Svelto.ServiceLayer.IServiceAnswer;
  }

  public Svelto.ServiceLayer.IServiceRequest SetAnswer(Svelto.ServiceLayer.IServiceAnswer answer)
  {
    rxr(answer);
    return this;
  }

  protected virtual void __ne103137d29f4348a39575dea(ExitGames.Client.Photon.OperationResponse response)
  {
  }

  protected override void __nafd39d011f4ba8862362f33a(ExitGames.Client.Photon.OperationResponse response)
  {
    try
    {
      __ne103137d29f4348a39575dea(response);
      __ne5ebe864508e6ad29a42a9ee();
    }
    catch (System.Exception exception)
    {
      // Any parse or handling failure is reported as corrupted data with a quit option; returning
      // here skips the success callback.
      rxn.reasonID = ErrorReason.STR_REASON_CODE_DATA_CORRUPTED;
      rxn.SetAlternativeBehaviour(new System.Action(UnityEngine.Application.Quit), StringTableBase<StringTable>.Instance.GetString(StringTable2.aaia(462418334)));
      __n7dbd2187d3176aca2032e4cb(exception);
      return;
    }

    // Null when no answer was set or it is not an IServiceAnswer.
    if (iuw() != null && iuw().succeed != null)
    {
      iuw().succeed.Invoke();
    }
  }
}
