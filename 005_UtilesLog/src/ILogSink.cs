/*
 * Consumer receiving each message's identifier, numeric level, text and UTC time.
 */
namespace Utiles.Log
{
    using System;

	public interface ILogSink
	{
        void LogMessage(String identifier, int level, String text, DateTime utc);
	}
}
