/*
 * Binds a clan button. Given a GameObject, it takes its ButtonView, builds a ButtonController
 * through the injected container, and hands each one a reference to the other.
 */
using UnityEngine;
using Svelto.IoC;
using Mothership.GUI.Clan;

internal sealed class ClanButtonBinder : IGameObjectReceiver
{
	private IContainer _container;

	[Inject]
	internal IContainer Container
	{
		private get
		{
			return _container;
		}
		set
		{
			_container = value;
		}
	}

	public void SetGameObject(GameObject gameObject)
	{
		ButtonView view = gameObject.GetComponent<ButtonView>();
		ButtonController controller = Container.Inject(new ButtonController());
		view.InjectController(controller);
		controller.SetView(view);
	}
}
