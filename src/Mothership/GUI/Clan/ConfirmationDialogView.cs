using Svelto.SignalChain;
using UnityEngine;

namespace Mothership.GUI.Clan
{
	/// <summary>
	/// A dialog asking to confirm; the chain's messages go to its controller.
	/// </summary>
	internal sealed class ConfirmationDialogView : MonoBehaviour, IChainListener
	{
		public string viewName;
		ConfirmationDialogController controller;

		public void InjectController(ConfirmationDialogController dialogController)
		{
			controller = dialogController;
		}

		public void Listen(object message)
		{
			controller.HandleMessage(message);
		}
	}
}
