using UnityEngine;

/// <summary>
/// A robot submitted to the shop: which one, under what name and description, with its thumbnail.
/// </summary>
internal sealed class RobotUploadDependency
{
	public readonly int robotId;
	public readonly string name;
	public readonly string description;
	public readonly Texture2D thumbnail;

	public RobotUploadDependency(int robotId, string name, string description, Texture2D thumbnail)
	{
		this.robotId = robotId;
		this.name = name;
		this.description = description;
		this.thumbnail = thumbnail;
	}
}
