/// <summary>
/// Joins a lobby room.
/// </summary>
internal interface IJoinRoomRequest : Svelto.ServiceLayer.IServiceRequest<JoinRoomDependency>, Svelto.ServiceLayer.IAnswerOnComplete<RoomInfo>
{
}
