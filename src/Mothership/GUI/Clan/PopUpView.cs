/*
 * Passes chain signals reaching this popup to an injected controller and reports which factory
 * type builds its GUI elements.
 */
using System;
using Svelto.SignalChain;
using UnityEngine;

namespace Mothership.GUI.Clan
{
	internal class PopUpView : MonoBehaviour, IChainListener, IGuiFactoryProvider
    {
        [SerializeField]
        private string name;

		public string popUpName
		{
			get { return name; }
		}

		public Type guiElementFactoryType
		{
			get { return typeof(PopUpElementFactory); }
		}

		public void Listen(object data)
		{
			// _controller stays null until InjectController runs, so a signal arriving earlier
			// would throw.
			_controller.Listen(data);
		}

        public void InjectController(PopUpController aController)
		{
			_controller = aController;
		}

	    private PopUpController _controller;
	}
}
