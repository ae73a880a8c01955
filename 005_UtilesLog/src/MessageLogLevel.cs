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
        Level7DebugMax = 7,
        /// <summary>
        /// Names used by the callers, each equal to the level it stands for.
        /// </summary>
        Information = EventLevel.Information,
        Info = Information,
        Normal = Level5DebugMin,
        Detailed = Level6DebugMed,
        Debug = Level6DebugMed,
        DEBUG = Level6DebugMed,
        Verbose = Level6DebugMed,
        VerboseDebug = Level7DebugMax,
        Trace = Level7DebugMax

		}
}
