namespace Utiles.Log
{
	// Define values for the event levels.
	public enum EventLevel
	{
		/// <summary>
		/// Values 1..4 match MaximumLogLevel and sit below the debug message levels 5..7.
		/// </summary>
		FatalError = 1,
		Critical = FatalError,
		Error = 2,
		Warning = 3,
		Information = 4,
	}
}
