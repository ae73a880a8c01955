using System;
using UtilesLog;

namespace Utiles.Log
{
    /// <summary>
    /// Default implementation of the ILogSource that connect the LogManager to allow write or not
    /// an user log based on configuration
    /// </summary>
    public class DefaultLogSource : NonExpiringMarshalByRefObject, ILogSource
    {
        private string _identificador;
        /// <summary>
        /// Kept as int so the level check compares plain numbers.
        /// </summary>
        private int _currentMaximumLogLevel;
        private readonly ILogManager _logmanager;

        /// <summary>
        /// Constructor as specialized ILogSource that connect the LogManager and allow write or not
        /// an user log based on configuration
        /// </summary>
        /// <param name="logmanager">Component that handle all logs events</param>
        /// <param name="identificador">Identifier of the log source</param>
        public DefaultLogSource(ILogManager logmanager, string identificador)
        {
            _identificador = identificador;
            _logmanager = logmanager;
            // With Default, filtering follows the manager's DefaultLogLevel until a level is set
            // here.
            this._currentMaximumLogLevel = (int)MaximumLogLevel.Default;
        }

        #region ILogSource Members

        /// <summary>
        /// Heredado de ILogSource
        /// </summary>
        public MaximumLogLevel CurrentMaximumLogLevel
        {
            get { return (MaximumLogLevel)_currentMaximumLogLevel; }
            set { _currentMaximumLogLevel = (int)value; }
        }

        /// <summary>
        /// Heredado de ILogSource
        /// </summary>
        public string Identifier
        {
            set { _identificador = value; }
        }

        /// <summary>
        /// Heredado de ILogSource
        /// </summary>
        /// <param name="logLevel"></param>
        /// <returns></returns>
        public bool IsLogLevelEnabled(MessageLogLevel logLevel)
        {
            // Default (255) defers to the manager level; any other value is the limit. With a
            // limit of 4 (Level4EventInformation), level 5 is rejected and levels 1 to 4 pass.
            // DisableLog (0) rejects every level, because all levels are 1 or higher.
            return    ((_currentMaximumLogLevel == (int)MaximumLogLevel.Default) && ((int)logLevel <= ((int)_logmanager.DefaultLogLevel))) 
                   || ((_currentMaximumLogLevel != (int)MaximumLogLevel.Default) && ((int)logLevel <= ((int)_currentMaximumLogLevel)));
        }

        /// <summary>
        /// Heredado de ILogSource
        /// </summary>
        /// <param name="level"></param>
        /// <param name="text"></param>
        public void WriteTextLine(MessageLogLevel level, string text)
        {
            if (IsLogLevelEnabled(level))
                _logmanager.LogTextLine(_identificador, level, text);
        }

        /// <summary>
        /// Heredado de ILogSource
        /// </summary>
        public void WriteEvent(EventLevel t, string description, string text)
        {
            // The event level is cast to a message level so events are filtered on the same 1..7
            // scale as text lines.
            if (IsLogLevelEnabled((MessageLogLevel)t))
                _logmanager.LogEvent(t, _identificador, description, text, DateTime.UtcNow);
        }

        public void WriteEvent(EventLevel t, string description, string text, bool notify)
        {
            if (IsLogLevelEnabled((MessageLogLevel)t))
                _logmanager.LogEvent(t, _identificador, description, text, DateTime.UtcNow, notify);
        }

        #endregion ILogSource Members
    }
}
