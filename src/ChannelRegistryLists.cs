using System;
using System.Collections.Generic;

internal sealed partial class ChannelRegistry
{
	/// <summary>
	/// Takes in each listed channel the player is in, in place of any entry it has under the same
	/// key, then goes on with onDone.
	/// </summary>
	private void OnChannelListReceived(IEnumerable<ChatChannelInfo> channels, Action onDone)
	{
		foreach (ChatChannelInfo info in channels)
			AddChannelFromInfo(info, null);

		if (onDone != null)
			onDone();
	}
}
