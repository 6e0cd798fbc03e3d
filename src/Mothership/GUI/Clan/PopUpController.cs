using Mothership;
using Robocraft.GUI;
using Svelto.IoC;
using Svelto.ServiceLayer;

namespace Mothership.GUI.Clan
{
	/// <summary>
	/// A clan popup: shown and hidden by messages naming it; while shown it keeps the text set on
	/// it. A clan name typed in it, with the clan type picked, makes its button create that clan;
	/// otherwise the button closes it. A refused clan is shown with the reason.
	/// </summary>
	internal sealed class PopUpController
	{
		public string text = string.Empty;
		PopUpView view;
		string clanName;
		SocialServiceLayer.ClanType clanType;

		[Inject]
		internal ServiceRequestFactory Requests { private get; set; }

		public void SetView(PopUpView popUpView)
		{
			view = popUpView;
		}

		public void Listen(object message)
		{
			SocialMessage socialMessage = message as SocialMessage;
			if (socialMessage != null && socialMessage.messageDispatched == SocialMessageType.ClanNameEntered)
				clanName = socialMessage.extraDetails;
			else if (socialMessage != null && socialMessage.messageDispatched == SocialMessageType.ClanTypeSelected)
				clanType = ((ClanTypeDataContainer)socialMessage.extraData).UnpackData<SocialServiceLayer.ClanType>();
			GenericComponentMessage componentMessage = message as GenericComponentMessage;
			if (componentMessage == null)
				return;
			if (componentMessage.Target == view.popUpName && (componentMessage.Message == MessageType.Show || componentMessage.Message == MessageType.Hide))
				view.gameObject.SetActive(componentMessage.Message == MessageType.Show);
			else if (componentMessage.Message == MessageType.SetData && view.gameObject.activeSelf)
				text = componentMessage.Data.UnpackData<string>();
			else if (componentMessage.Message == MessageType.ButtonClicked && view.gameObject.activeSelf)
				Confirm();
		}

		void Confirm()
		{
			view.gameObject.SetActive(false);
			if (string.IsNullOrEmpty(clanName))
				return;
			((IServiceRequestFactory)Requests).Create<ClanCreatedRequest, ClanInfo>(new ClanInfo(clanName, string.Empty, clanType, null, 0)).SetAnswer(new ServiceAnswer<ClanCreationResult>(created => { }, failure =>
				ErrorReporter.ShowErrorDialog(new ErrorDialogData(failure.errorTitle, SocialTextUtility.GetErrorMessage(clanName, (SocialErrorReason)failure.errorCode)), null, true))).Execute();
		}
	}
}
