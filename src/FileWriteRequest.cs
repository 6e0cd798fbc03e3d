/// <summary>
/// Writes injected bytes to a fixed file path, keeps them in LocalFileCache.Bytes and hands them to
/// the answer's succeed callback.
/// </summary>
internal sealed class FileWriteRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<byte[]>, Svelto.ServiceLayer.IServiceRequest<byte[]>, IFileWriteRequest
{
    private Svelto.ServiceLayer.IServiceAnswer<byte[]> answer;

    private byte[] data;

    public FileWriteRequest()
    {
        data = null;
    }

    public void Inject(byte[] dependency)
    {
        data = dependency;
    }

    public Svelto.ServiceLayer.IServiceRequest SetAnswer(Svelto.ServiceLayer.IServiceAnswer<byte[]> serviceAnswer)
    {
        answer = serviceAnswer;
        return this;
    }

    public void Execute()
    {
        // FileMode.Create creates the file or truncates an existing one, so the write replaces its
        // contents; Inject must supply non-null bytes before Execute, since data.Length is read.
        using (System.IO.FileStream stream = new System.IO.FileStream(StringTable2.aaia(462360146), System.IO.FileMode.Create, System.IO.FileAccess.Write))
        {
            stream.Write(data, 0, data.Length);
        }

        LocalFileCache.Bytes = data;

        if (answer != null && answer.succeed != null)
        {
            answer.succeed.Invoke(data);
        }
    }
}
