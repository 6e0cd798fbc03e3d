using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed class StartupDataLoader : IWaitForFrameworkInitialization
{
	bool isLoading;
	bgj loadedData;

	[Inject]
	public IServiceRequestFactory RequestFactory { private get; set; }

	void IWaitForFrameworkInitialization.OnFrameworkInitialized()
	{
		// isLoading is cleared on both success and failure, so a false value does not mean data
		// loaded.
		isLoading = true;

		RequestFactory.Create<bde>().SetAnswer(new ServiceAnswer<bgj>(
			(bgj data) =>
			{
				isLoading = false;
				loadedData = data;
				mz.itl(loadedData.wfk);
			},
			(ServiceBehaviour behaviour) =>
			{
				isLoading = false;
				ErrorReporter.Report(behaviour);
			})).Execute();
	}

	public bool IsLoading()
	{
		return isLoading;
	}

	/// <summary>
	/// Until the success answer arrives, loadedData holds its default value; if bgj is a reference
	/// type this throws.
	/// </summary>
	public bool IsReady()
	{
		return loadedData.wfj;
	}
}
