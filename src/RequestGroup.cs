using System.Collections.Generic;

/// <summary>
/// Requests queued together, with what to do once they are answered.
/// </summary>
internal sealed class RequestGroup
{
	public readonly List<RequestEntry> Requests;
	public readonly System.Action OnAnswered;

	public RequestGroup(List<RequestEntry> requests, System.Action onAnswered)
	{
		Requests = requests;
		OnAnswered = onAnswered;
	}
}
