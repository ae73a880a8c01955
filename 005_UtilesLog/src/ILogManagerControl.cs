/*
 * Registration API of a log manager: generic, text and event sinks can each be added, removed or
 * cleared, and text and event sinks also have an overload taking a list of sources.
 */
namespace Utiles.Log
{
    using System.Collections.Generic;

    public interface ILogManagerControl
	{
        void AddLogSink(ILogSink logSink);

        void RemoveLogSink(ILogSink logSink);

        void ClearLogSinks();

        void AddTextLogSink(ITextLogSink newlogsink);

        void AddTextLogSink(ITextLogSink newlogsink, List<ILogSource> routedsources);

        void RemoveTextLogSink(ITextLogSink logsink);

        void ClearTextLogSinks();

        void AddEventLogSink(IEventLogSink newlogsink);

        void AddEventLogSink(IEventLogSink newlogsink, List<ILogSource> routedsources);

        void RemoveEventLogSink(IEventLogSink logsink);

        void ClearEventLogSinks();
	}
}
