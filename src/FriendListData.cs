using System.Collections;
using System.Collections.Generic;
using Svelto.ServiceLayer;

/// <summary>
/// Entries drawn from the friend list, loaded through the friend list request; a subclass picks
/// which entries it holds and in what form.
/// </summary>
internal abstract class FriendListData
{
	readonly ServiceRequestFactory requests;
	protected readonly List<object> items = new List<object>();

	protected FriendListData(ServiceRequestFactory requests)
	{
		this.requests = requests;
	}

	/// <summary>
	/// Ends once the list has answered; a failed load keeps the entries held before.
	/// </summary>
	public IEnumerator LoadData()
	{
		bool answered = false;
		ConfigRequest request = ((IServiceRequestFactory)requests).Create<ConfigRequest>();
		request.Inject(new ServiceRequestData(0, new LoginManagerViewModel()));
		request.SetAnswer(new ServiceAnswer<ConfigResponse>(answer =>
		{
			if (!answer.error)
				Fill(answer.friends);
			answered = true;
		}, failure => answered = true));
		request.Execute();
		while (!answered)
			yield return null;
	}

	public int GetItemCount()
	{
		return items.Count;
	}

	public T GetItem<T>(int index)
	{
		return (T)items[index];
	}

	protected abstract void Fill(IList<Friend> friends);
}
