using System.Collections.Generic;

/// <summary>
/// A node of the profanity filter's word tree: one letter, whether a word ends here, and the
/// letters that can follow.
/// </summary>
internal sealed class Node
{
	public readonly char key;
	public bool end;
	public readonly List<Node> nodeList = new List<Node>();

	public Node(char key)
	{
		this.key = key;
	}
}
