/*
 * Acts as the social GUI's chain root: it builds a signal chain over its own transform in Awake,
 * hands received signals to the injected controller, broadcasts data downward on request, and lets
 * the controller poll input every frame.
 */
using Svelto.SignalChain;
using UnityEngine;

namespace Mothership.GUI.Social
{
	internal class SocialGUIView : MonoBehaviour, IChainListener, IChainRoot, ClanSectionChannel
	{
		public void InjectController(SocialViewController controller)
		{
			_controller = controller;
		}

		void Awake()
		{
			_signal = new SignalChain(this.transform);
		}

		public void Listen(object data)
		{
			_controller.OnSocialMessage(data);
		}

		public void DeepBroadcast(object data)
		{
			_signal.DeepBroadcast(data);
		}

		void Update()
		{
			_controller.UpdateInputState();
		}

		private SocialViewController _controller;
		private SignalChain _signal;
    }
}
