/*
 * Looks up the confirmation dialog view on the given game object, creates a controller whose
 * dependencies come from the injected container, and wires the view and controller to each other.
 */
using Mothership.GUI.Clan;
using Svelto.IoC;
using UnityEngine;

internal sealed class ConfirmationDialogBinder : IGameObjectReceiver
{
    private Svelto.IoC.IContainer _container;

    public ConfirmationDialogBinder()
    {
    }

    [Svelto.IoC.Inject]
    internal Svelto.IoC.IContainer Container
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

    public void SetGameObject(UnityEngine.GameObject gameObject)
    {
        Mothership.GUI.Clan.ConfirmationDialogView view = gameObject.GetComponent<Mothership.GUI.Clan.ConfirmationDialogView>();
        // Container must already be injected before SetGameObject runs; the new controller is
        // passed through Inject so its dependencies are filled before the view receives it.
        ConfirmationDialogController controller = Container.Inject<ConfirmationDialogController>(new ConfirmationDialogController());
        view.viewName = StringTable2.GetString(462379162);
        view.InjectController(controller);
        controller.SetView(view);
    }
}
