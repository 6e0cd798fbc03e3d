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
		void Inject(TDependency registerData);
	}

	/// <summary>
	/// What every answer has, whatever it answers with: the failure callback.
	/// </summary>
	public interface IServiceAnswerBase
	{
		Action<ServiceBehaviour> failed { get; }
	}

	public interface IServiceAnswer<T> : IServiceAnswerBase
	{
		Action<T> succeed { get; }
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

	/// <summary>
	/// The answer of a request that returns no value.
	/// </summary>
	public interface IServiceAnswer : IServiceAnswerBase
	{
		Action succeed { get; }
	}

	public class ServiceAnswer : IServiceAnswer
	{
		public ServiceAnswer(Action succeed, Action<ServiceBehaviour> failed = null)
		{
			this.succeed = succeed;
			this.failed = failed;
		}

		/// <summary>
		/// An answer that only handles failure.
		/// </summary>
		public ServiceAnswer(Action<ServiceBehaviour> failed) : this(null, failed)
		{
		}

		public Action succeed { get; private set; }

		public Action<ServiceBehaviour> failed { get; private set; }
	}

	public interface IAnswerOnComplete<T>
	{
		IServiceRequest SetAnswer(IServiceAnswer<T> answer);
	}

	public interface IAnswerOnComplete
	{
		IServiceRequest SetAnswer(IServiceAnswer answer);
	}

	public interface IServiceRequestFactory
	{
		TRequest Create<TRequest>() where TRequest : class, IServiceRequest;

		/// <summary>
		/// Creates the request with its dependency already injected.
		/// </summary>
		TRequest Create<TRequest, TDependency>(TDependency dependency) where TRequest : class, IServiceRequest<TDependency>;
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

		public TRequest Create<TRequest, TDependency>(TDependency dependency) where TRequest : class, IServiceRequest<TDependency>
		{
			TRequest request = Create<TRequest>();
			request.Inject(dependency);
			return request;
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

		public int errorCode { get; set; }

		public Exception exceptionThrown { get; set; }

		/// <summary>
		/// The game's reason for the failure, when it has one (a stand-in may name a game type).
		/// </summary>
		internal ErrorReason reasonID { get; set; }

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
