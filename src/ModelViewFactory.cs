/// <summary>
/// Each GetData call returns a new ModelView built over the IModel passed to the constructor.
/// </summary>
internal sealed class ModelViewFactory : IDataProvider, IFactory
{
    private readonly IModel _eventAggregator;

    public ModelViewFactory(IModel eventAggregator)
    {
        this._eventAggregator = eventAggregator;
    }

    public DataSubscriptions GetData()
    {
        return new ModelView(this._eventAggregator);
    }
}
