namespace Mothership
{
	/// <summary>
	/// The kinds of robot shop transaction.
	/// </summary>
	internal enum RobotShopTransactionType
	{
	}
}
