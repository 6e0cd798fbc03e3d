/// <summary>
/// A Photon request that also works as a Svelto task. It is done after either of the two completion
/// overrides runs, or after MarkDone.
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

    /// <summary>
    /// The base runs first, so isDone turns true only after its completion work.
    /// </summary>
    protected override void __ne5ebe864508e6ad29a42a9ee()
    {
        base.__ne5ebe864508e6ad29a42a9ee();
        SetDone(true);
    }

    protected override void __n7dbd2187d3176aca2032e4cb(System.Exception exception)
    {
        base.__n7dbd2187d3176aca2032e4cb(exception);
        SetDone(true);
    }

    protected void MarkDone()
    {
        SetDone(true);
    }
}
