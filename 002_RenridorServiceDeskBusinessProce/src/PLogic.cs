namespace Renridor.ServiceDesk.BusinessProcesses.PLogic
{
	/// <summary>
	/// Mask value of a query by example that selects the option by its ID.
	/// </summary>
	public enum ConfigEntityEnum
	{
		DefaultGroup = 1
	}

	/// <summary>
	/// Mask value of a query by example that selects the history rows of one incident.
	/// </summary>
	public enum HistoryTypeEntityEnum
	{
		Logging = 1
	}
}
