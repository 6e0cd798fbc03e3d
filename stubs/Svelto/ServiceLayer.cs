// Stand-in for Svelto.ServiceLayer: service requests, their answers, the request factory and the failure description (ServiceBehaviour).
using System;
using System.Collections.Generic;

namespace Svelto.ServiceLayer
{
	public interface IServiceRequest
	{
		void Execute();
	}

	public interface IServiceRequest<TDependency> : IServiceRequest
	{
		IServiceRequest Inject(TDependency registerData);
	}

	public interface IServiceAnswer<T>
	{
		Action<T> succeed { get; }
		Action<ServiceBehaviour> failed { get; }
	}

	public class ServiceAnswer<T> : IServiceAnswer<T>
	{
		public ServiceAnswer(Action<T> succeed, Action<ServiceBehaviour> failed = null)
		{
			this.succeed = succeed;
			this.failed = failed;
		}

		public Action<T> succeed { get; private set; }

		public Action<ServiceBehaviour> failed { get; private set; }
	}

	public interface IAnswerOnComplete<T>
	{
		IServiceRequest SetAnswer(IServiceAnswer<T> answer);
	}

	public interface IServiceRequestFactory
	{
		TRequest Create<TRequest>() where TRequest : class, IServiceRequest;
	}

	/// <summary>
	/// Subclasses relate each request interface to the class that implements it; Create builds a
	/// new instance of that class on every call.
	/// </summary>
	public abstract class ServiceRequestFactory : IServiceRequestFactory
	{
		readonly Dictionary<Type, Func<object>> relations = new Dictionary<Type, Func<object>>();

		protected void AddRelation<TInterface, TImplementation>() where TImplementation : TInterface, new()
		{
			relations[typeof(TInterface)] = () => new TImplementation();
		}

		public TRequest Create<TRequest>() where TRequest : class, IServiceRequest
		{
			Func<object> create;
			if (!relations.TryGetValue(typeof(TRequest), out create))
				throw new InvalidOperationException("Svelto.ServiceLayer: no request class related to " + typeof(TRequest).FullName);
			return (TRequest)create();
		}
	}

	/// <summary>
	/// Describes a failed request for the error dialog: title, body and code, the action that
	/// retries the request (MainBehaviour) and an optional alternative action with its button text.
	/// </summary>
	public class ServiceBehaviour
	{
		public ServiceBehaviour(string errorTitle, string errorBody, int errorCode = 0)
		{
			this.errorTitle = errorTitle;
			this.errorBody = errorBody;
			this.errorCode = errorCode;
		}

		public string errorTitle { get; private set; }

		public string errorBody { get; private set; }

		public int errorCode { get; private set; }

		public Exception exceptionThrown { get; set; }

		public Action MainBehaviour { get; set; }

		public Action Alternative { get; private set; }

		public string alternativeText { get; private set; }

		public void SetAlternativeBehaviour(Action alternative, string text)
		{
			Alternative = alternative;
			alternativeText = text;
		}
	}
}
