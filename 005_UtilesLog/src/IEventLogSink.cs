/*
 * Consumer of structured events keeping level, source identifier, description, text and UTC time
 * separate.
 */
namespace Utiles.Log
{
	using System;

	public interface IEventLogSink
	{
		void WriteEvent(EventLevel t,String identificador, String description, String text,DateTime utc);
		void WriteEvent(EventLevel t, String identificador, String description, String text, DateTime utc, bool notify);
	}
}
