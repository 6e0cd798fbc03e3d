/// <summary>
/// Settable ownership flags, plus owner and machine ids.
/// </summary>
internal interface IOwnershipState
{
    bool ownedByMe { get; set; }

    bool ownedByAi { get; set; }

    bool isOnMyTeam { get; set; }

    int ownerId { get; set; }

    int ownerMachineId { get; set; }
}
