namespace Utiles.Log
{
	// Define values for the event log levels.
	public enum MessageLogLevel
	{
        /// <summary>
        /// Values start at 5 so that debug levels sort after the event levels 1..4.
        /// </summary>
        Level5DebugMin = 5,
        Level6DebugMed = 6,
        Level7DebugMax = 7

		}
}
