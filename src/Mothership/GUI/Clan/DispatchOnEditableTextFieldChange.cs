/*
 * Turns edits in the input field that raised the change callback into a social message carrying
 * the new text, bubbled up this object's hierarchy.
 */
using Mothership.GUI.Social;
using Svelto.SignalChain;
using UnityEngine;

namespace Mothership.GUI.Clan
{
	public class DispatchOnEditableTextFieldChange : MonoBehaviour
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
			if (UIInput.current != null)
			{
				// One message instance is reused, so each dispatch overwrites the previous text.
				_message.extraDetails = UIInput.current.value;

				_bubble.Dispatch(_message);
			}
		}
	}
}
