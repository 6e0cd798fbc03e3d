using System.Collections;
using Svelto.Context;
using Svelto.IoC;

/// <summary>
/// Base of a startup sequence: it starts once the framework is initialised and plays to its end;
/// the steps report where it is.
/// </summary>
internal abstract class StartupSequenceBase : IWaitForFrameworkInitialization
{
	/// <summary>
	/// The optional step, while it runs.
	/// </summary>
	protected IEnumerator optionalStep;

	/// <summary>
	/// True while the sequence must hold before its error hook.
	/// </summary>
	protected bool holdBeforeErrorHook;

	public bool IsRunning { get; private set; }

	public bool ServicesReady { get; private set; }

	public bool IsDone { get; private set; }

	[Inject]
	internal ServiceLifetimeManager Lifetime { private get; set; }

	protected abstract IEnumerator CreateSequence();

	void IWaitForFrameworkInitialization.OnFrameworkInitialized()
	{
		Svelto.Tasks.TaskRunner.Instance.Run(Run());
	}

	IEnumerator Run()
	{
		yield return CreateSequence();
		IsRunning = false;
		IsDone = true;
	}

	protected void MarkRunning()
	{
		IsRunning = true;
	}

	/// <summary>
	/// Builds the optional step that OptionalStartupStep asks for; this build has none to play.
	/// </summary>
	protected IEnumerator CreateOptionalStep()
	{
		yield break;
	}

	/// <summary>
	/// Every service is ready: the lifetime listeners hear that the services have started.
	/// </summary>
	protected void MarkServicesReady()
	{
		ServicesReady = true;
		Lifetime.RaiseServicesStarted();
	}

	/// <summary>
	/// Runs the request PendingStartupRequest flags; nothing in this build flags one.
	/// </summary>
	protected void RunPendingRequest()
	{
	}
}
