/// <summary>
/// Request base that also acts as a Svelto task, reporting isDone once the request completes or
/// fails, or when a subclass calls MarkDone.
/// </summary>
internal abstract class CompletableTask<TResult> : PhotonRequestBase2<TResult>, Svelto.Tasks.IAbstractTask, Svelto.Tasks.ITask
{
    private bool done;

    public CompletableTask(string name, string description, int retries) : base(name, description, retries)
    {
    }

    public bool isDone
    {
        get
        {
            return done;
        }
    }

    private void SetDone(bool value)
    {
        done = value;
    }

    protected override void onCompleteEvent()
    {
        base.onCompleteEvent();
        // Set after the base completion handler returns, so isDone never turns true before it;
        // nothing here resets it to false.
        SetDone(true);
    }

    protected override void OnFailed(System.Exception exception)
    {
        base.OnFailed(exception);
        SetDone(true);
    }

    protected void MarkDone()
    {
        SetDone(true);
    }
}
