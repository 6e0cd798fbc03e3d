using Mothership;
using Robocraft.GUI;
using Svelto.SignalChain;
using UnityEngine;

/// <summary>
/// The view of one clan screen section: the chain's messages go to its controller; it sends
/// generic messages down to its parts and bubbles social messages up to the social root.
/// </summary>
internal abstract class ClanSectionViewBase : MonoBehaviour, IChainListener
{
	ClanComponentBase controller;

	public void InjectController(ClanComponentBase sectionController)
	{
		controller = sectionController;
		controller.Attach(this);
	}

	public void Listen(object message)
	{
		if (message is SocialMessage)
			controller.HandleSocialMessage((SocialMessage)message);
		else if (message is GenericComponentMessage)
			controller.HandleGenericMessage((GenericComponentMessage)message);
		else
			controller.HandleMessage(message);
	}

	public void Broadcast(GenericComponentMessage message)
	{
		new SignalChain(transform).DeepBroadcast(message);
	}

	public void BubbleSocialMessageUp(SocialMessage message)
	{
		new BubbleSignal<IChainRoot>(transform).Dispatch(message);
	}
}
