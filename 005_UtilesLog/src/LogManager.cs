/*
 * Receives text lines and events from log sources and fans them out to three kinds of registered
 * sinks: generic sinks get raw fields, text sinks get one formatted line, and event sinks get
 * structured events. Sink lists are arrays that the Add, Remove and Clear methods replace with new
 * arrays, and each dispatch reads the field once into a local, so it loops over the array as it
 * stood at that moment. Each sink call is wrapped so an exception from one sink does not stop the
 * others. No level filtering happens here; the sources do it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UtilesLog;

namespace Utiles.Log
{
    public class LogManager: NonExpiringMarshalByRefObject, ILogManager,ILogManagerControl
    {
        /// <summary>
        /// These arrays are never changed in place; registration assigns a new array, or keeps the
        /// same one when a duplicate is added.
        /// </summary>
        private ILogSink[] _logSinks;
        private ITextLogSink[] _textsinks;
        private IEventLogSink[] _eventsinks;
        /// <summary>
        /// Shared buffer for building text lines, guarded by a lock in WriteTextSinks.
        /// </summary>
        private readonly StringBuilder _sb;
        /// <summary>
        /// Per-identifier allow lists: an identifier with no entry or a null list goes to every
        /// sink of that kind.
        /// </summary>
        private readonly Dictionary<String, List<ITextLogSink>> _textrouting;
        private readonly Dictionary<String, List<IEventLogSink>> _eventrouting;
        
        public LogManager()
        {
            _logSinks = new ILogSink[0];
            _textsinks = new ITextLogSink[0];
            _eventsinks = new IEventLogSink[0];
            _sb = new StringBuilder(1024);
            _textrouting = new Dictionary<string, List<ITextLogSink>>();
            _eventrouting = new Dictionary<string, List<IEventLogSink>>();
            // Limit 4, so a source left at MaximumLogLevel.Default passes event levels 1 to 4 but
            // not debug levels 5 to 7.
            this.DefaultLogLevel = MaximumLogLevel.Level4EventInformation;
        }

        /// <summary>
        /// Clears the buffer and writes the timestamp as day/month/year
        /// hour:minute:second.milliseconds plus a trailing colon, zero-padding day, month and time
        /// fields to 2 digits, the year to 4 and milliseconds to 3.
        /// </summary>
        private void RellenaPreambulo(DateTime now)
        {
            _sb.Length = 0;
            _sb.Append(now.Day.ToString("D2") +
                       "/" + now.Month.ToString("D2") +
                       "/" + now.Year.ToString("D4") +
                       " " + now.Hour.ToString("D2") +
                       ":" + now.Minute.ToString("D2") +
                       ":" + now.Second.ToString("D2") +
                       "." + now.Millisecond.ToString("D3")
                       + ":");
        }

        private void WriteSinks(String identifier,MessageLogLevel level, String text, DateTime utcNow)
        {
            ILogSink[] a = _logSinks;
            if (a.Length > 0)
            {
                for (int i = 0; i < a.Length; i++)
                {
                    // A failing sink is skipped so the remaining sinks still receive the message.
                    try
                    {
                        a[i].LogMessage(identifier,(int)level,text,utcNow);
                    }
                    catch
                    {
                        //nop
                    }
                }
            }
        }

        private void WriteTextSinks(String identifier, MessageLogLevel level, String text,DateTime utcNow)
        {
            ITextLogSink[] a = _textsinks;
            // The line is formatted only when a text sink exists, and only once for all of them.
            if (a.Length > 0)
            {
                String salida;
                // The lock keeps concurrent callers from interleaving in the shared builder; the
                // finished string is taken out before the lock ends.
                lock (_sb)
                {
                    this.RellenaPreambulo(utcNow);
                    // For identifier "App", level 6 and text "x", the line is the preamble
                    // followed by "App:6: x" and a newline.
                    _sb.Append(identifier + ":" + (int)level + ": " + text);
                    _sb.AppendLine();
                    salida = _sb.ToString();
                }
                foreach (ITextLogSink itextlogsink in a)
                {
                    try
                    {
                        List<ITextLogSink> lt;
                        // A sink is skipped only when the identifier has a non-null routing list
                        // that does not contain it.
                        if (!_textrouting.TryGetValue(identifier,out lt) || lt == null || lt.Contains(itextlogsink))
                            itextlogsink.WriteText(salida);
                    }
                    catch
                    {
                        //nop
                    }
                }
            }
        }

        public void LogTextLine(String identificador,MessageLogLevel level, String text)
        {
            // Nothing is timestamped or formatted when neither generic nor text sinks are
            // registered; event sinks never receive text lines.
            if (_textsinks.Length > 0 || _logSinks.Length>0)
            {
                // One timestamp is shared by both sink kinds so they record the same time.
                DateTime n = DateTime.UtcNow;
                this.WriteSinks(identificador, level, text, n);
                this.WriteTextSinks(identificador, level, text, n);
            }
        }
        public void LogEvent(EventLevel t, String identificador, String description, String text,DateTime utc)
        {
            if (_textsinks.Length > 0)
            {
                // Text and generic sinks get description and text joined by " -::- " and the event
                // level cast to a message level with the same number; the caller's utc is the
                // timestamp.
                this.WriteTextSinks(identificador,(MessageLogLevel)t, description + " -::- " + text,utc);
            }
            if (_logSinks.Length > 0)
            {
                this.WriteSinks(identificador, (MessageLogLevel)t, description + " -::- " + text, utc);
            }

            // Event sinks get description and text separately, filtered through _eventrouting by
            // the same rule as text sinks.
            IEventLogSink[] logsinks = _eventsinks;
            if (logsinks.Length > 0)
            {
                foreach (IEventLogSink es in logsinks)
                {
                    try
                    {
                        List<IEventLogSink> le;
                        if (!_eventrouting.TryGetValue(identificador, out le) || le == null || le.Contains(es))
                            es.WriteEvent(t, identificador, description, text,utc);
                    }
                    catch
                    {
                        //nop
                    }
                }
            }
        }

        /// <summary>
        /// Same dispatch as the other overload, passing notify on to event sinks only.
        /// </summary>
        public void LogEvent(EventLevel t, String identificador, String description, String text, DateTime utc, bool notify)
        {
            if (_textsinks.Length > 0)
            {
                this.WriteTextSinks(identificador, (MessageLogLevel)t, description + " -::- " + text, utc);
            }
            if (_logSinks.Length > 0)
            {
                this.WriteSinks(identificador, (MessageLogLevel)t, description + " -::- " + text, utc);
            }

            IEventLogSink[] logsinks = _eventsinks;
            if (logsinks.Length>0)
            {
                foreach (IEventLogSink es in logsinks)
                {
                    try
                    {
                        List<IEventLogSink> le;
                        if (!_eventrouting.TryGetValue(identificador, out le) || le == null || le.Contains(es))
                            es.WriteEvent(t, identificador, description, text, utc, notify);
                    }
                    catch
                    {
                        //nop
                    }
                }
            }
        }

        #region Gestión de enrutamiento

        public void AddLogSink(ILogSink logSink)
        {
            // Adding a sink already present by reference leaves the array unchanged.
            _logSinks = ArrayUtil.IncludeElement(_logSinks, logSink, false, false);
        }

        public void RemoveLogSink(ILogSink logSink)
        {
            // Removing a sink that is not registered leaves the array unchanged.
            _logSinks = ArrayUtil.ExcludeElement(_logSinks, logSink,false);
        }

        public void ClearLogSinks()
        {
            _logSinks = new ILogSink[0];
        }

        public void AddTextLogSink(ITextLogSink newlogsink)
        {
            _textsinks = ArrayUtil.IncludeElement(_textsinks, newlogsink, false, false);
        }

        public void AddTextLogSink(ITextLogSink newlogsink,List<ILogSource> routedsources)
        {
            if (routedsources != null && routedsources.Count > 0)
            {
                foreach (ILogSource source in routedsources)
                {
                    
                }
            }
            _textsinks = ArrayUtil.IncludeElement(_textsinks, newlogsink, false, false);
        }

        public void RemoveTextLogSink(ITextLogSink logsink)
        {
            _textsinks = ArrayUtil.ExcludeElement(_textsinks, logsink,false);
        }

        public void ClearTextLogSinks()
        {
            _textsinks = new ITextLogSink[0];
        }

        public void AddEventLogSink(IEventLogSink newlogsink)
        {
            _eventsinks = ArrayUtil.IncludeElement(_eventsinks, newlogsink, false, false);
        }

        public void AddEventLogSink(IEventLogSink newlogsink,List<ILogSource> routedsources)
        {
            if (routedsources != null && routedsources.Count > 0)
            {
                foreach (ILogSource source in routedsources)
                {

                }
            }
            _eventsinks = ArrayUtil.IncludeElement(_eventsinks, newlogsink, false, false);
        }

        public void RemoveEventLogSink(IEventLogSink logsink)
        {
            _eventsinks = ArrayUtil.ExcludeElement(_eventsinks, logsink,false);
        }

        public void ClearEventLogSinks()
        {
            _eventsinks = new IEventLogSink[0];
        }

        /// <summary>
        /// Read by DefaultLogSource instances left at MaximumLogLevel.Default to decide which
        /// levels pass.
        /// </summary>
        public MaximumLogLevel DefaultLogLevel
        {
            get;
            set;
        }

        #endregion  Gestión de enrutamiento
    }
}
