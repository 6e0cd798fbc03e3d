/// <summary>
/// The create-clan tab: the create-clan form with the clan's name field and type list.
/// </summary>
internal sealed class CreateClanView : ClanSectionViewBase
{
}
