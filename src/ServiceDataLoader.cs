/*
 * Fetches account data through the injected request factory as soon as dependencies are injected,
 * and keeps the answer for GetResult.
 */
using Svelto.ServiceLayer;
using Svelto.IoC;

internal sealed class ServiceDataLoader : IDependencyInjectable
{
	private AccountData _data;

	private IServiceRequestFactory _requestFactory;

	void IDependencyInjectable.OnDependenciesInjected()
	{
		RequestData();
	}

	[Inject]
	internal IServiceRequestFactory RequestFactory
	{
		private get
		{
			return _requestFactory;
		}
		set
		{
			_requestFactory = value;
		}
	}

	/// <summary>
	/// Returns null until the request's answer callback has stored a result.
	/// </summary>
	internal AccountData GetResult()
	{
		return _data;
	}

	private void RequestData()
	{
		IAccountRequest request = RequestFactory.Create<IAccountRequest>();
		request.SetAnswer(new ServiceAnswer<AccountData>(result => _data = result));
		request.Execute();
	}
}
