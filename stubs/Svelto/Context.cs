// Stand-in for Svelto.Context: framework initialization/destruction listeners, their notifier, and the Unity context component that drives a composition root.
using System.Collections.Generic;
using UnityEngine;

namespace Svelto.Context
{
	public interface IWaitForFrameworkInitialization
	{
		void OnFrameworkInitialized();
	}

	public interface IWaitForFrameworkDestruction
	{
		void OnFrameworkDestroyed();
	}

	public interface IContextNotifer
	{
		void AddFrameworkInitializationListener(IWaitForFrameworkInitialization obj);
		void AddFrameworkDestructionListener(IWaitForFrameworkDestruction obj);
		void NotifyFrameworkInitialized();
		void NotifyFrameworkDeinitialized();
	}

	/// <summary>
	/// Listeners are notified in the order they were added; a listener added while notifying is
	/// notified in the same pass. Each list is emptied once notified.
	/// </summary>
	public sealed class ContextNotifier : IContextNotifer
	{
		readonly List<IWaitForFrameworkInitialization> initializationListeners = new List<IWaitForFrameworkInitialization>();
		readonly List<IWaitForFrameworkDestruction> destructionListeners = new List<IWaitForFrameworkDestruction>();

		public void AddFrameworkInitializationListener(IWaitForFrameworkInitialization obj)
		{
			initializationListeners.Add(obj);
		}

		public void AddFrameworkDestructionListener(IWaitForFrameworkDestruction obj)
		{
			destructionListeners.Add(obj);
		}

		public void NotifyFrameworkInitialized()
		{
			for (int i = 0; i < initializationListeners.Count; i++)
				initializationListeners[i].OnFrameworkInitialized();
			initializationListeners.Clear();
		}

		public void NotifyFrameworkDeinitialized()
		{
			for (int i = 0; i < destructionListeners.Count; i++)
				destructionListeners[i].OnFrameworkDestroyed();
			destructionListeners.Clear();
		}
	}

	public interface ICompositionRoot
	{
		void OnContextCreated(UnityContext context);
		void OnContextInitialized();
		void OnContextDestroyed();
	}

	public abstract class UnityContext : MonoBehaviour
	{
	}

	/// <summary>
	/// The lifecycle methods are protected so the engine finds them on a derived context class.
	/// </summary>
	public class UnityContext<T> : UnityContext where T : class, ICompositionRoot, new()
	{
		T root;

		/// <summary>
		/// The root this context drives, for the host.
		/// </summary>
		public T CompositionRoot
		{
			get { return root; }
		}

		protected void Awake()
		{
			root = new T();
			root.OnContextCreated(this);
		}

		protected void Start()
		{
			root.OnContextInitialized();
		}

		protected void OnDestroy()
		{
			root.OnContextDestroyed();
		}
	}
}
