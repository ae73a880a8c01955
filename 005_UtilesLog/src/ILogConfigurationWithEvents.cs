/*
 * Log configuration that raises an event when its settings change.
 */
namespace Utiles.Log
{
	using System;

	public interface ILogConfigurationWithEvents : ILogConfiguration
	{
		event EventHandler<LogConfigurationChangedEventArgs> LogConfigurationChanged;
	}
}
