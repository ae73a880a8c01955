namespace Utiles.Log
{
    using System;

    /// <summary>
    /// Mantiene el comportamiento histórico de los logs
    /// NO NOTIFICA DE NINGÚN EVENTO
    /// </summary>
    public class ClassicLogManager : UtilesLog.NonExpiringMarshalByRefObject, ILogManager
	{
        public void LogTextLine(string identificador, MessageLogLevel level, string text)
		{
		}

        public void LogEvent(EventLevel t, string source, string description, string text, DateTime utc)
        {
        }

        public void LogEvent(EventLevel t, string source, string description, string text, DateTime utc, bool notify)
        {
        }

        /// <summary>
        /// Only stores the value; sources read it when their own level is Default.
        /// </summary>
        public MaximumLogLevel DefaultLogLevel
        {
            get;
            set;
        }
    }
}
