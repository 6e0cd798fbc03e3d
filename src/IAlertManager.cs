/// <summary>
/// Shows the player a short alert.
/// </summary>
internal interface IAlertManager
{
	void OnAlert(string alert);
}
