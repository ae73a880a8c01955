namespace Utiles.Log
{
	/// <summary>
	/// Per-component channel. A message is written only when its level is at or below the channel's
	/// maximum.
	/// </summary>
	public interface ILogSource
	{
		// Gets or sets the current maximum log level for this channel.
		MaximumLogLevel CurrentMaximumLogLevel { get; set; }

		// Sets the current register's name.
		string Identifier { set; }

		// Says if the specified log level is enabled on this channel.
		bool IsLogLevelEnabled(MessageLogLevel logLevel);

		// Writes a message to the log.
		void WriteTextLine(MessageLogLevel level, string text);

		// Writes a event to the log.
        void WriteEvent(EventLevel t, string description, string text);

        // Writes a event to the log with notification.
        void WriteEvent(EventLevel t, string description, string text, bool notify);
	}
}
