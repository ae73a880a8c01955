namespace Utiles.Log
{
    using System;

	/// <summary>
	/// Componente responsable de todos los eventos de log
	/// </summary>
	public interface ILogManager
	{
        /// <summary>
        /// Sources with level Default use this value as their limit.
        /// </summary>
        MaximumLogLevel DefaultLogLevel { get; set; }

        /// <summary>
        /// Sources call this only after filtering by level.
        /// </summary>
        void LogTextLine(String id, MessageLogLevel level, String text);
        void LogEvent(EventLevel t, String source, String description, String text, DateTime utc);
        void LogEvent(EventLevel t, String source, String description, String text, DateTime utc, bool notify);
    }
}
