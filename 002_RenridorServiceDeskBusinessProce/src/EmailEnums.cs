namespace Renridor.ServiceDesk.BusinessProcesses
{
	/// <summary>
	/// What the scheduler does with incoming e-mail (option EmailAutomationMode, stored as the
	/// index of the mode chosen on the e-mail settings page).
	/// </summary>
	public enum EmailAutomationModeEnum
	{
		/// <summary>
		/// Mails are stored in the e-mail queue.
		/// </summary>
		Normal = 0,
		/// <summary>
		/// Mails of known users become incidents.
		/// </summary>
		Incident = 1,
		/// <summary>
		/// Mails become incidents; unknown senders are registered as users first.
		/// </summary>
		IncidentLogUser = 2,
		Off = 3,
		Simple = Normal
	}

	/// <summary>
	/// Status of a received e-mail (EmailStatus table).
	/// </summary>
	public enum EmailStatusEnum
	{
		Normal = 1,
		IncidentCreated = 4,
		Blocked = 2
	}
}
