using System.Collections;
using System.Collections.Generic;
using Svelto.ServiceLayer;

/// <summary>
/// The clan's members as listed, one item each, and the platoon status their invite buttons
/// depend on, fetched after the members.
/// </summary>
internal sealed class ClanMembersPresenter : ClanPresenter
{
	readonly List<MemberItemView> items = new List<MemberItemView>();
	ClanStatusUpdate lastStatus;

	public ClanMembersPresenter(ServiceRequestFactory requests) : base(requests)
	{
	}

	public override IEnumerator LoadData()
	{
		yield return base.LoadData();
		bool answered = false;
		((IServiceRequestFactory)requests).Create<SocialInviteRequest>().SetAnswer(new ServiceAnswer<ClanStatusUpdate>(status => { lastStatus = status; answered = true; }, failure => answered = true)).Execute();
		while (!answered)
			yield return null;
	}

	protected override void OnLoaded(ClanDataResponse clan)
	{
		items.Clear();
		if (clan != null)
			foreach (ClanMember member in clan.Members)
				items.Add(new MemberItemView(member));
	}

	/// <summary>
	/// Null until the platoon status has been fetched once.
	/// </summary>
	public ClanStatusUpdate GetLastStatusUpdate()
	{
		return lastStatus;
	}

	public void UpdateStatus(ClanStatusUpdate status)
	{
		lastStatus = status;
	}

	public int GetItemCount()
	{
		return items.Count;
	}

	public T GetItem<T>(int index) where T : MemberItemView
	{
		return (T)items[index];
	}
}
