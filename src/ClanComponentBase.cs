using Mothership;
using Robocraft.GUI;
using Svelto.IoC;

/// <summary>
/// The controller of one clan screen section: it joins the navigator that carries messages
/// between sections, sends generic messages down its view and bubbles social messages up from it.
/// Its view hands it the chain's messages.
/// </summary>
internal abstract class ClanComponentBase : IDependencyInjectable
{
	protected SocialNavigator dispatcher;
	protected ClanSectionViewBase _bubblingObjectChannel;

	[Inject]
	internal SocialNavigator Dispatcher
	{
		set { dispatcher = value; }
	}

	public void OnDependenciesInjected()
	{
		dispatcher.AddSection(this);
	}

	/// <summary>
	/// Takes the section's view: presenters first, then the view.
	/// </summary>
	internal void Attach(ClanSectionViewBase view)
	{
		_bubblingObjectChannel = view;
		InitializePresenters();
		SetView(view);
	}

	protected void DispatchGenericMessage(GenericComponentMessage message)
	{
		_bubblingObjectChannel.Broadcast(message);
	}

	public abstract ClanSectionType GetSectionType();

	public abstract void SaveState();

	public abstract void RestoreState();

	public abstract void HandleSocialMessage(SocialMessage message);

	public abstract void HandleGenericMessage(GenericComponentMessage message);

	public abstract void HandleMessage(object message);

	public abstract void InitializePresenters();

	public abstract void SetView(ClanSectionViewBase sectionView);
}
