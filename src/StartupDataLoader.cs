using Svelto.Context;
using Svelto.IoC;
using Svelto.ServiceLayer;

internal sealed class StartupDataLoader : IWaitForFrameworkInitialization
{
	bool isLoading;
	StartupData loadedData;

	[Inject]
	public IServiceRequestFactory RequestFactory { private get; set; }

	void IWaitForFrameworkInitialization.OnFrameworkInitialized()
	{
		// isLoading is cleared on both success and failure, so a false value does not mean data
		// loaded.
		isLoading = true;

		RequestFactory.Create<StartupDataRequest>().SetAnswer(new ServiceAnswer<StartupData>(
			(StartupData data) =>
			{
				isLoading = false;
				loadedData = data;
				StartupState.SetStartupConfig(loadedData.Config);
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
	/// Until the success answer arrives, loadedData holds its default value; if StartupData is a reference
	/// type this throws.
	/// </summary>
	public bool IsReady()
	{
		return loadedData.IsReady;
	}
}
