/*
 * Text sink that hands each prepared line to Trace.Write unchanged.
 */
namespace Utiles.Log
{
	using System.Diagnostics;

    public class DebugLogSink : ITextLogSink
	{
		#region ITextLogSink Members

        public void WriteText(string text)
		{
			Trace.Write(text);
		}

		#endregion
	}
}
