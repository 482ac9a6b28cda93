namespace Welririx.Billing
{
	#region Move In Help Lines

	/// <summary>
	/// The screen or line a help link belongs to. The names build control ids and filters, so they are
	/// used exactly as written and have no aliases.
	/// </summary>
	public enum MoveInHelpLines : int
	{
		/// <summary>Contact section: search prompt.</summary>
		Top,
		/// <summary>Contact section: customer identification.</summary>
		Middle,
		/// <summary>Contact section: contact information.</summary>
		Bottom,
		/// <summary>Contact section: seasonal address.</summary>
		SeasonalAddress,
		/// <summary>Optional services.</summary>
		ShowOptionalServices,
		/// <summary>Provided services.</summary>
		ProvidedAdditionalServices,
		/// <summary>Cancel services.</summary>
		CANCELFINALIZE,
		/// <summary>Modify services.</summary>
		MODIFYSERVICE,
		/// <summary>Modify contact.</summary>
		Modify_Contact_General,
		/// <summary>The main setup page.</summary>
		ManageMoveInSetup
	}
	#endregion

	#region Reading Rules

	/// <summary>
	/// How a move-in finds its meter reading. Each rule has two names (the rule editor's and the rule
	/// list's) for one value.
	/// </summary>
	public enum FindMeterReadingRule : int
	{
		/// <summary>No rule chosen yet (a new rule).</summary>
		None = 0,
		/// <summary>The most recent reading within N days before the move-in date.</summary>
		_MOVEINSETUP = 1,
		/// <summary>Alias of _MOVEINSETUP.</summary>
		FindMostRecentReading = 1,
		/// <summary>The oldest reading within N days after the move-in date.</summary>
		_MOVEINSETUPRULEDAYSAFTERWARD = 2,
		/// <summary>Alias of _MOVEINSETUPRULEDAYSAFTERWARD.</summary>
		SearchForOldestReading = 2,
		/// <summary>Create an account exception.</summary>
		_EXCEPTION = 3,
		/// <summary>Alias of _EXCEPTION.</summary>
		CreateException = 3
	}

	/// <summary>
	/// How the days of a reading rule are counted. Each kind has two names for one value.
	/// </summary>
	public enum CalculateDaysType_CB : int
	{
		/// <summary>Not set (a new rule, or an exception rule).</summary>
		None = 0,
		/// <summary>Business days.</summary>
		_BUSINESSDAYS = 1,
		/// <summary>Alias of _BUSINESSDAYS.</summary>
		Business = 1,
		/// <summary>Calendar days.</summary>
		_CALENDARDAY = 2,
		/// <summary>Alias of _CALENDARDAY.</summary>
		Calendar = 2
	}
	#endregion

	#region Show Fields

	/// <summary>
	/// Where the move-in wizard shows comments or the seasonal address. The names are listed in
	/// drop-downs, so there are no aliases.
	/// </summary>
	public enum MoveInShowFields : int
	{
		/// <summary>In the header (existing customers only).</summary>
		Header,
		/// <summary>At the top of the page.</summary>
		Top,
		/// <summary>At the bottom of the page.</summary>
		Bottom,
		/// <summary>With the services (not offered in the lists).</summary>
		Service
	}
	#endregion
}
