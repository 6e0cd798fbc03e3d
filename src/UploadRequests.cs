using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using Svelto.ServiceLayer;

internal interface ILoadUploadSettingsRequest : IServiceRequest, IAnswerOnComplete<UploadSettings>
{
}

internal interface ILoadSubmissionCountRequest : IServiceRequest, IAnswerOnComplete<SubmissionCount>
{
}

internal interface IUploadRobotRequest : IServiceRequest<RobotUploadDependency>, IAnswerOnComplete<bool>
{
}

/// <summary>
/// Loads the shop's upload pricing from the web services.
/// </summary>
internal sealed class LoadUploadSettingsRequest : WebServiceRequest<UploadSettings>, ILoadUploadSettingsRequest
{
	public LoadUploadSettingsRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 6;
	}

	protected override UploadSettings ParseResponse(OperationResponse response)
	{
		return new UploadSettings(Convert.ToSingle(response.Parameters[1]), Convert.ToSingle(response.Parameters[2]), Convert.ToSingle(response.Parameters[3]));
	}
}

/// <summary>
/// Loads how many robots the player has in the shop and the most it may have.
/// </summary>
internal sealed class LoadSubmissionCountRequest : WebServiceRequest<SubmissionCount>, ILoadSubmissionCountRequest
{
	public LoadSubmissionCountRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	protected override byte GetOperationCode()
	{
		return 7;
	}

	protected override SubmissionCount ParseResponse(OperationResponse response)
	{
		return new SubmissionCount(Convert.ToUInt32(response.Parameters[1]), Convert.ToUInt32(response.Parameters[2]));
	}
}

/// <summary>
/// Submits a robot to the shop; the answer says whether the web services took it.
/// </summary>
internal sealed class UploadRobotRequest : WebServiceRequest<bool>, IUploadRobotRequest
{
	RobotUploadDependency upload;

	public UploadRobotRequest() : base(string.Empty, string.Empty, 0)
	{
	}

	public void Inject(RobotUploadDependency dependency)
	{
		upload = dependency;
	}

	protected override byte GetOperationCode()
	{
		return 8;
	}

	protected override OperationRequest BuildOperationRequest()
	{
		return new OperationRequest { Parameters = new Dictionary<byte, object> { { 1, upload.robotId }, { 2, upload.name }, { 3, upload.description }, { 4, upload.thumbnail.width }, { 5, upload.thumbnail.height } } };
	}

	protected override bool ParseResponse(OperationResponse response)
	{
		return (bool)response.Parameters[1];
	}
}
