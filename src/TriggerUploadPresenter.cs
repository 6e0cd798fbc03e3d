/*
 * Runs the robot upload flow in the garage. On injection it starts three service loads that fill
 * the pricing ratios, the submission count and cap, and the cube rarity table, and it listens for
 * removed submissions. An upload attempt, from OnUploadTriggered or the trigger view, passes a
 * chain of checks and then waits on the upload gate. The gate supplies the balance used to price
 * the robot and open the submission view. Confirming there sends the upload request, whose answer
 * or failure hides the loading overlay and clears the gate listener; the views and thumbnail
 * creator must be bound before any attempt.
 */
using System;
using System.Collections.Generic;
using Mothership;
using Mothership.Garage.Thumbnail;
using Svelto.DataStructures;
using Svelto.IoC;
using Svelto.ServiceLayer;
using UnityEngine;

internal sealed class TriggerUploadPresenter : IDependencyInjectable
{
    void IDependencyInjectable.OnDependenciesInjected()
    {
        var settingsRequest = ServiceRequestFactory.Create<ILoadUploadSettingsRequest>();
        // The answers arrive asynchronously. An attempt made before they do stops at the slot
        // check, since a count of 0 is not below a maximum of 0.
        settingsRequest.SetAnswer(new ServiceAnswer<UploadSettings>(settings =>
        {
            _uploadFeeRatio = settings.GetUploadFeeRatio();
            _costMarkup = settings.GetCostMarkup();
            _earningsRatio = settings.GetEarningsRatio();
        }));
        settingsRequest.Execute();

        var submissionsRequest = ServiceRequestFactory.Create<ILoadSubmissionCountRequest>();
        submissionsRequest.SetAnswer(new ServiceAnswer<SubmissionCount>(submissions =>
        {
            _submissionCount = submissions.GetCount();
            _maxSubmissions = submissions.GetMaximum();
        }));
        submissionsRequest.Execute();

        var rarityRequest = ServiceRequestFactory.Create<ICubeRarityLoader>();
        rarityRequest.SetAnswer(new ServiceAnswer<ReadOnlyDictionary<uint, CubeRarityData>>(rarities =>
        {
            _cubeRarities = rarities;
        }));
        rarityRequest.Execute();

        // Paired with OnSubmissionRemoved, which lowers the local submission count.
        Submissions.AddListener(OnSubmissionRemoved);
    }

    [Inject] internal TextEventSource Garage { private get; set; }
    [Inject] internal IServiceRequestFactory ServiceRequestFactory { private get; set; }
    [Inject] internal LoadingScreenController LoadingOverlay { private get; set; }
    [Inject] internal SubmissionTracker Submissions { private get; set; }
    [Inject] internal LockedCubesDialog LockedCubes { private get; set; }
    [Inject] internal LongEventSource UploadGate { private get; set; }
    [Inject] internal RobotValidator Validator { private get; set; }
    [Inject] internal CubeStatsCache CubeStatsProvider { private get; set; }
    [Inject] internal CubeTypeDatabase ItemDataProvider { private get; set; }
    [Inject] internal CubeEventSource CubeCollection { private get; set; }

    public void OnUploadTriggered()
    {
        TryUpload();
    }

    public void BindTriggerView(TriggerUploadView view)
    {
        _triggerUploadView = view;
        _triggerUploadView.OnTriggerUploadRequestedEvent += TryUpload;
    }

    public void BindSubmissionView(RobotSubmissionView view)
    {
        _submissionView = view;
        _submissionView.OnUploadConfirmedEvent += OnUploadConfirmed;
        _submissionView.CameraTransformationUpdated += () => OnCameraTransformationChanged(true);
        _submissionView.CameraTransformationUpdateStopped += () => OnCameraTransformationChanged(false);
    }

    public void BindThumbnailCreator(ThumbnailCreator thumbnailCreator)
    {
        _thumbnailCreator = thumbnailCreator;
    }

    void TryUpload()
    {
        // An upload id of 0 means none is in progress; any other value stops a second upload.
        bool hasActiveUpload = Garage.GetActiveUploadId() != 0;
        if (hasActiveUpload)
        {
            _triggerUploadView.ShowUploadError(StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462373940)));
            return;
        }

        // With a count of 5 and a maximum of 5, no slot is left and the attempt stops.
        bool hasSlotsLeft = _submissionCount < _maxSubmissions;
        if (!hasSlotsLeft)
        {
            _triggerUploadView.ShowUploadError(StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462373970)));
            return;
        }

        // Only Empty and Invalid stop the attempt; any other state passes on.
        RobotValidator.ValidationState state = Validator.Validate();
        if (state == RobotValidator.ValidationState.Empty)
        {
            _triggerUploadView.ShowUploadError(StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462371720)));
            return;
        }
        if (state == RobotValidator.ValidationState.Invalid)
        {
            _triggerUploadView.ShowUploadError(StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462371747)));
            return;
        }

        List<CubeReward> cubesNotInCrates = GetCubesNotInCrates();
        // Robots holding cubes outside crates open the locked-cubes dialog instead of an error
        // message.
        if (cubesNotInCrates.Count > 0)
        {
            LockedCubes.Show(cubesNotInCrates);
            return;
        }

        // Pricing runs when the gate delivers the player's balance; the listener is cleared once
        // the upload answers or fails.
        UploadGate.SetListener(balance =>
        {
            _thumbnail = _thumbnailCreator.AllocateNewThumbnail();
            _thumbnailCreator.RenderThumbnail(ThumbnailCreator.RenderMode.Robot, true);

            uint buildCost = 0;
            // Each cube's type id must be in the rarity table; a missing one throws
            // KeyNotFoundException.
            foreach (ChunkDamageInfo cube in CubeCollection.GetCubes())
            {
                CubeTypeID cubeType = cube.GetTypeInfo().cubeType;
                CubeRarityData rarity = _cubeRarities[cubeType.ID];
                buildCost += (uint)rarity.forgeCost;
            }
            // Pricing example: forge costs 100 and 50 give 150. A 0.25 markup adds ceil(37.5) =
            // 38, for 188. A 0.1 fee ratio gives ceil(18.8) = 19, and a 0.5 earnings ratio shows
            // ceil(94) = 94.
            buildCost += (uint)Math.Ceiling(buildCost * _costMarkup);
            uint uploadFee = (uint)Math.Ceiling(buildCost * _uploadFeeRatio);
            // The fee is compared with the balance the gate passed in; the view is shown either
            // way and told whether the fee is affordable.
            bool canAfford = uploadFee <= balance;

            _submissionView.Show(Garage.GetRobotName(), _thumbnail, (uint)Math.Ceiling(buildCost * _earningsRatio), uploadFee, canAfford);
        });
    }

    void OnUploadConfirmed(string name, string description)
    {
        LoadingOverlay.Show(StringTable2.Get(462373135));
        // The robot id is narrowed to int, and the thumbnail sent is the one last rendered for the
        // submission view.
        var dependency = new RobotUploadDependency((int)Garage.GetRobotId(), name, description, _thumbnail);
        var request = ServiceRequestFactory.Create<IUploadRobotRequest, RobotUploadDependency>(dependency);
        request.SetAnswer(new ServiceAnswer<bool>(OnUploadResult, OnUploadFailed));
        request.Execute();
    }

    void OnCameraTransformationChanged(bool isMoving)
    {
        // While the camera moves, the thumbnail is rendered as not final, and once it stops one
        // final render follows; the view is given the texture again after each render.
        bool isFinal = !isMoving;
        _thumbnailCreator.RenderThumbnail(ThumbnailCreator.RenderMode.Robot, isFinal);
        _submissionView.UpdateThumbnail(_thumbnail);
    }

    void OnUploadResult(bool success)
    {
        if (success)
        {
            // Only a successful answer uses up a slot, so the next slot check sees it without
            // reloading the count.
            _submissionCount++;
        }
        else
        {
            string title = StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462408711));
            string body = StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462371805));
            string button = StringTableBase<StringTable>.Instance.GetString(StringTable2.Get(462407479));
            // A false answer is shown as a dialog; failures reported by the service go to
            // OnUploadFailed and ErrorReporter.Report instead.
            ErrorReporter.ShowErrorDialog(new ErrorDialogData(title, body, button), null, true);
        }
        LoadingOverlay.Hide();
        UploadGate.SetListener(null);
    }

    void OnUploadFailed(ServiceBehaviour behaviour)
    {
        LoadingOverlay.Hide();
        UploadGate.SetListener(null);
        ErrorReporter.Report(behaviour);
    }

    void OnSubmissionRemoved()
    {
        _submissionCount--;
    }

    /// <summary>
    /// Groups cubes absent from crates by type; each reward counts the cubes of its type.
    /// </summary>
    List<CubeReward> GetCubesNotInCrates()
    {
        Dictionary<CubeTypeID, CubeReward> rewardsByType = new Dictionary<CubeTypeID, CubeReward>();
        foreach (ChunkDamageInfo cube in CubeCollection.GetCubes())
        {
            CubeTypeID cubeType = cube.GetTypeInfo().cubeType;
            CubeRarityData rarity = _cubeRarities[cubeType.ID];
            if (!rarity.inCrate)
            {
                // Three cubes of one locked type give one reward with Count 3: the first creates
                // it with 1, and each later one raises it.
                if (rewardsByType.ContainsKey(cubeType))
                {
                    // The reward is read out, changed and stored back, so the map holds the raised
                    // count even if CubeReward is a value type.
                    CubeReward reward = rewardsByType[cubeType];
                    reward.Count++;
                    rewardsByType[cubeType] = reward;
                }
                else
                {
                    rewardsByType[cubeType] = new CubeReward(1u, rarity.rarity, rarity.name);
                }
            }
        }

        List<CubeReward> rewards = new List<CubeReward>();
        rewards.AddRange(rewardsByType.Values);
        return rewards;
    }

    TriggerUploadView _triggerUploadView;
    RobotSubmissionView _submissionView;
    ThumbnailCreator _thumbnailCreator;
    float _uploadFeeRatio;
    float _costMarkup;
    float _earningsRatio;
    uint _submissionCount;
    uint _maxSubmissions;
    Texture2D _thumbnail;
    IDictionary<uint, CubeRarityData> _cubeRarities;
}
