/*
 * Event data for a configuration change: the configuration concerned and flags saying which
 * settings changed, both set once in the constructor.
 */
namespace Utiles.Log
{
	using System;

	#region LogConfigurationChangedEventArgs
	public class LogConfigurationChangedEventArgs: EventArgs
	{
		public LogConfigurationChangedEventArgs(ILogConfiguration logConfiguration, LogConfigurationChangedFlags logConfigurationChangedFlags)
		{
			this.LogConfiguration = logConfiguration;
			this.LogConfigurationChangedFlags = logConfigurationChangedFlags;
		}

		public ILogConfiguration LogConfiguration { get; private set; }

		public LogConfigurationChangedFlags LogConfigurationChangedFlags { get; private set; }
	}
	#endregion LogConfigurationChangedEventArgs
}
