/*
 * Bubbles the data of the popup list that raised the change up this object's hierarchy as a social
 * message of the configured type.
 */
using Mothership.GUI.Social;
using Svelto.SignalChain;
using UnityEngine;

namespace Mothership.GUI.Clan
{
	public class DispatchOnPopupListChange : MonoBehaviour
	{
		public SocialMessageType messageType;

		private SocialMessage _message;
		private BubbleSignal<IChainRoot> _bubble;

		void Start()
		{
			_message = new SocialMessage(messageType, string.Empty, null);
			_bubble = new BubbleSignal<IChainRoot>(transform);
		}

		public void OnChanged()
		{
			// Callbacks with no current popup list send nothing.
			if (UIPopupList.current != null)
			{
				_message.extraData = UIPopupList.current.data;

				_bubble.Dispatch(_message);
			}
		}
	}
}
