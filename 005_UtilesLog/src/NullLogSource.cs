/*
 * Do-nothing log source shared through the single Instancia object: it reports DisableLog, ignores
 * both setters, says no level is enabled and drops every write. BaseLogClass assigns it whenever
 * its Log is set to null.
 */
namespace Utiles.Log
{
	public class NullLogSource : ILogSource
	{
		private NullLogSource()
		{
		}

		public static readonly NullLogSource Instancia = new NullLogSource();

		#region ILogSource Members

		public MaximumLogLevel CurrentMaximumLogLevel
		{
			get
			{
				return MaximumLogLevel.DisableLog;
			}
			set
			{
				
			}
		}

		public string Identifier
		{
			set
			{
				
			}
		}

		public bool IsLogLevelEnabled(MessageLogLevel logLevel)
		{
			return false;
		}

		public void WriteTextLine(MessageLogLevel level, string text)
		{
		}

        public void WriteEvent(EventLevel t, string description, string text)
        {
            //nop
        }

        public void WriteEvent(EventLevel t, string description, string text, bool notify)
        {
            //nop
        }

		#endregion ILogSource Members
	}
}
