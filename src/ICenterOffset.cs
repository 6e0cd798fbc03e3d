/// <summary>
/// How far a part's force point was from the centre of mass when its side was last worked out.
/// </summary>
internal interface ICenterOffset
{
	float distance { get; set; }
}
