using System.Collections.Generic;
using Svelto.IoC;
using Svelto.ServiceLayer;

/// <summary>
/// The menu of actions on a clan mate: a higher rank may remove the member or, when they have
/// joined, demote an officer; only the leader promotes. Choosing one sends it to the server; a
/// refusal is shown with its reason.
/// </summary>
internal sealed class MemberActionHandler
{
	public string target;
	public readonly List<ClanMemberAction> actions = new List<ClanMemberAction>();

	[Inject]
	internal ServiceRequestFactory Requests { private get; set; }

	public void ShowMemberActions(string playerName, ClanRole yourRank, ClanRole theirRank, bool pending, bool online)
	{
		target = playerName;
		actions.Clear();
		if (yourRank <= theirRank)
			return;
		if (!pending && yourRank == ClanRole.Leader)
			actions.Add(ClanMemberAction.Promote);
		if (!pending && theirRank == ClanRole.Officer)
			actions.Add(ClanMemberAction.Demote);
		actions.Add(ClanMemberAction.Remove);
	}

	public void Choose(ClanMemberAction action)
	{
		((IServiceRequestFactory)Requests).Create<ClanMembersRequest, MembersOperationResult>(new MembersOperationResult(target, action)).SetAnswer(new ServiceAnswer<ClanMember[]>(members => { }, failure =>
			ErrorReporter.ShowErrorDialog(new ErrorDialogData(failure.errorTitle, SocialTextUtility.GetErrorMessage(target, (SocialErrorReason)failure.errorCode)), null, true))).Execute();
	}
}
