namespace Utiles.Log
{
	// Define values for the maximum log levels.
	public enum MaximumLogLevel
	{
		// Disable log events.
		DisableLog = 0,
		/// <summary>
		/// Limits are inclusive: a limit of N allows levels 1..N.
		/// </summary>
		Level1EventFatalErrors=(int)EventLevel.FatalError,
		Level2EventErrors=(int)EventLevel.Error,
		Level3EventWarnings=(int)EventLevel.Warning,
		Level4EventInformation=(int)EventLevel.Information,
		/// <summary>
		/// Equal to Level4EventInformation: events pass, debug messages do not.
		/// </summary>
		OnlyEvents=4,
		Level5DebugMin=(int)MessageLogLevel.Level5DebugMin,
		Level6DebugMed=(int)MessageLogLevel.Level6DebugMed,
		Level7DebugMax=(int)MessageLogLevel.Level7DebugMax,
		/// <summary>
		/// 9 is above every level (max 7), so it allows everything.
		/// </summary>
		Full=0x09,
		/// <summary>
		/// Names used by the callers, each equal to the limit it stands for.
		/// </summary>
		All=Full,
		MaximumLevel=Full,
		Info=Level4EventInformation,
		Debug=Level6DebugMed,
		Trace=Level7DebugMax,
		/// <summary>
		/// 255 marks "use the manager's DefaultLogLevel" and is not a limit itself.
		/// </summary>
		Default = 0xFF,
	}
}
